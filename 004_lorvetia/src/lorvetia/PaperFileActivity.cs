/*
 * Shows a screen whose only work is to inflate the PaperFileLayout resource when it is created.
 */
using Android.App;
using Android.Content.PM;


namespace lorvetia
{
	[Activity(Label = "PaperFile")]            
	public class PaperFileActivity : Activity
	{
		protected override void OnCreate (Android.OS.Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView(Resource.Layout.PaperFileLayout);
		}
	}
}
