// Stand-in of the phone's own apps that the app reaches by action: the camera (IMAGE_CAPTURE) and the app
// that views a link (ACTION_VIEW: browser, market).
using System;
using System.IO;
using Android.App;
using Android.OS;

namespace Android.StandIn
{
	/// <summary>The camera: the person names an image file (Device.TakePhoto), which is written to the
	/// intent's output Uri; Back cancels.</summary>
	public class CameraActivity : Activity
	{
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			Title = "Camera (Device.TakePhoto names the photo)";
		}

		internal void Take (string imageFile)
		{
			var output = Intent.GetParcelableExtra (Android.Provider.MediaStore.ExtraOutput) as Android.Net.Uri;
			if (output != null)
				System.IO.File.Copy (imageFile, output.Path, true);
			SetResult (Result.Ok);
			Finish ();
		}
	}

	/// <summary>Another app showing a link (browser or market); Back returns to the app.</summary>
	public class ViewerActivity : Activity
	{
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			Title = "Viewer: " + Intent.Data;
		}
	}

	public static partial class Device
	{
		/// <summary>Takes a photo with the camera on screen: the image file is its picture.</summary>
		public static void TakePhoto (string imageFile)
		{
			if (!System.IO.File.Exists (imageFile))
				throw new FileNotFoundException (imageFile);
			Input (() => {
				var camera = CurrentActivity as CameraActivity;
				if (camera == null)
					return "The camera is not on screen";
				camera.Take (imageFile);
				return null;
			});
		}
	}
}
