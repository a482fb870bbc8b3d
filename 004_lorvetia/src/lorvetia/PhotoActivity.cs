/*
 * Lets the user photograph a newspaper page and send it for recognition, inside a sliding-menu
 * activity. OnCreate prepares a dranorio folder on external storage, deletes any leftover
 * temp.jpg, builds the left menu and launches the camera at once. The camera writes to _file;
 * OnActivityResult downsamples that photo, shows it and saves a reduced JPEG copy as
 * temp_small.jpg beside it. The identify button sends the bytes of that copy to
 * paperAPI.RecogizePaper on a worker thread and opens PageActivity with the returned id.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Slidingmenu.Lib;
using Com.Slidingmenu.Lib.App;
using Java.IO;
using System.IO;
using TorleVex;
using File = Java.IO.File;

namespace lorvetia
{
	
	[Activity (Label = "PhotoActivity", ScreenOrientation = ScreenOrientation.Portrait)]					
	public class PhotoActivity : SlidingActivity
	{
		/// <summary>
		/// Capture target: set by OpenCamera, nulled before each retake, and checked for a
		/// non-empty file before the photo is used.
		/// </summary>
		private File _file;
		private paperAPI ppAPI=new paperAPI();
		
		public override bool OnKeyDown (Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Back) {
				Finish ();	
				return true;
			}	
			return base.OnKeyDown (keyCode, e);
		}
		protected override void OnResume ()
		{
			base.OnResume ();
			JavaLibaryHelper.UmengOnResume(this);
		}
		
		protected override void OnPause ()
		{
			base.OnPause ();
			JavaLibaryHelper.UmengOnPause(this);
		}
		
        public override void OnCreate (Bundle bundle)
        {
            base.OnCreate (bundle);
			LayoutInflater inflater = (LayoutInflater)GetSystemService(LayoutInflaterService);
			SetContentView (Resource.Layout.photolayout);			
			
			Button takePhotoButton= FindViewById<Button> (Resource.Id.btnsearch);
			File dir = new File (Android.OS.Environment.ExternalStorageDirectory.Path, "dranorio");
			if (!dir.Exists ()) {
				dir.Mkdirs ();
			}
			_file = new File (dir, "temp.jpg");
			try {
				// Removes a photo left from an earlier session so it is not shown or sent; a
				// failure to delete is ignored.
				if (_file.Exists ()) {
					_file.Delete ();
				}
			} catch {

			}
			
			takePhotoButton.Click+= delegate {
				// Cleared first so that, if no camera app is found and OpenCamera returns without
				// setting it, the identify button reports that no photo was taken.
				_file=null;
				OpenCamera();
			};
			Button btnident= FindViewById<Button> (Resource.Id.btnident);
			btnident.Click+= delegate {
			
				// The check is on temp.jpg, but the bytes sent are read from temp_small.jpg, which
				// OnActivityResult writes from the same capture.
				if( _file!=null&&_file.Name!=null&&_file.Length()!=0)
				{
					FileStream fileStream = new FileStream (_file.Path.Replace ("temp.jpg", "temp_small.jpg"), FileMode.Open);
					long length =fileStream.Length;
					byte[] fileByte = new byte[length];
					fileStream.Read (fileByte, 0, (int)length);
					fileStream.Close ();  					
					string newspaperId=string.Empty;           
					ProgressDialog dialog = ProgressDialog.Show (this, null, "正在努力识别...", true);
					new System.Threading.Thread (new System.Threading.ThreadStart (delegate {  														
					newspaperId=ppAPI.RecogizePaper(fileByte);
					RunOnUiThread(new Action(() =>
			        {
						dialog.Dismiss();
						// A null or empty id from the recognizer means failure; otherwise
						// PageActivity receives it under the newspaperid extra.
						if (string.IsNullOrEmpty(newspaperId))
						{
							Toast.MakeText (this,"识别出错",ToastLength.Short).Show ();
						}
						else
						{
						Intent intent = new Intent (this, typeof(PageActivity));	
						intent.PutExtra("newspaperid", newspaperId);				    				
						this.StartActivity (intent);  
						}
					}));
					})).Start ();
				}
				else
				{
						Toast.MakeText (this,"请先拍照",ToastLength.Short).Show ();		
				}
			};
			ImageView leftmenu= FindViewById<ImageView> (lorvetia.Resource.Id.leftmenu_button);
			leftmenu.Click+=delegate {
				SlidingMenu.Toggle(true);	
			};
			View view = inflater.Inflate(Resource.Layout.leftmenu, null);
			DisplayMetrics metric = new DisplayMetrics();
			WindowManager.DefaultDisplay.GetMetrics(metric);
			SetBehindContentView(view);
			SlidingMenu.SetBehindWidth (metric.WidthPixels*2/3); 
			LinearLayout leftpaperlist= view.FindViewById<LinearLayout> (lorvetia.Resource.Id.leftmenu_paperlist);
			leftpaperlist.Click+=delegate {
				this.Finish();
				SlidingMenu.Toggle(false);
				Intent intent=new Intent(this,typeof(PaperListActivity));
				StartActivity(intent);
			};
			LinearLayout leftmenu_Shopping= view.FindViewById<LinearLayout> (lorvetia.Resource.Id.leftmenu_Shopping);
			leftmenu_Shopping.Click+=delegate {
				SlidingMenu.Toggle(false);
				this.Finish();
			};
			LinearLayout leftmenu_news= view.FindViewById<LinearLayout> (lorvetia.Resource.Id.leftmenu_news);
			leftmenu_news.Click+=delegate {
				this.Finish();
				SlidingMenu.Toggle(false);
				Intent intent=new Intent(this,typeof(NewsActivity));
				StartActivity(intent);
			};
			ImageView leftmenu_paperlist_img= view.FindViewById<ImageView> (lorvetia.Resource.Id.leftmenu_paperlist_img);
		    ImageView leftmenu_shoping_img= view.FindViewById<ImageView> (lorvetia.Resource.Id.leftmenu_shoping_img);
			ImageView leftmenu_news_img= view.FindViewById<ImageView> (lorvetia.Resource.Id.leftmenu_news_img);
		    ImageView leftmenu_photo_img= view.FindViewById<ImageView> (lorvetia.Resource.Id.leftmenu_photo_img);
			leftmenu_paperlist_img.SetImageResource(Resource.Drawable.leftmenu_paperlist);
			leftmenu_shoping_img.SetImageResource(Resource.Drawable.leftmenu_shop);
			leftmenu_news_img.SetImageResource(Resource.Drawable.leftmenu_news);
			leftmenu_photo_img.SetImageResource(Resource.Drawable.leftmenu_camera_focus);
			TextView leftmenu_paperlist_paperlist= view.FindViewById<TextView> (lorvetia.Resource.Id.leftmenu_paperlist_paperlist);
			TextView leftmenu_shoping_txt= view.FindViewById<TextView> (lorvetia.Resource.Id.leftmenu_shoping_text);
			TextView leftmenu_news_txt= view.FindViewById<TextView> (lorvetia.Resource.Id.leftmenu_news_text);
			TextView leftmenu_camera_txt= view.FindViewById<TextView> (lorvetia.Resource.Id.leftmenu_camera_txt);
			leftmenu_paperlist_paperlist.SetTextColor(Color.ParseColor("#8a8a8a"));
			leftmenu_shoping_txt.SetTextColor(Color.ParseColor("#8a8a8a"));
			leftmenu_news_txt.SetTextColor(Color.ParseColor("#8a8a8a"));
			leftmenu_camera_txt.SetTextColor(Color.ParseColor("#FFFFFF"));
			// The camera opens straight away; cancelling leaves temp.jpg absent, so its length is
			// 0 and OnActivityResult closes the activity.
			OpenCamera();
        }
		
		
		private void OpenCamera ()
		{
			Intent intent = new Intent ("android.media.action.IMAGE_CAPTURE");
			// Proceeds only when some activity handles the capture intent; with none, nothing
			// launches and _file is left unchanged.
			IList<ResolveInfo> cameraActivities = base.PackageManager.QueryIntentActivities (intent, PackageInfoFlags.MatchDefaultOnly);
			if (cameraActivities != null && cameraActivities.Count > 0) {
				File dir = new File (Android.OS.Environment.ExternalStorageDirectory.Path, "dranorio");
				if (!dir.Exists ()) {
					dir.Mkdirs ();
				}
				_file = new File (dir, "temp.jpg");
				// ExtraOutput makes the camera write the full-size photo to temp.jpg instead of
				// returning a thumbnail.
				intent.PutExtra (MediaStore.ExtraOutput, Android.Net.Uri.FromFile (_file));
				StartActivityForResult (intent, 0);
			}
		}
		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);
			ImageView leftpicture= FindViewById<ImageView> (lorvetia.Resource.Id.leftpicture);
             
			Android.Net.Uri myUri = Android.Net.Uri.FromFile(_file);
			
			if (_file != null && _file.Name != null && _file.Length() != 0) {
				// The displayed bitmap is the downsampled one; only the copy written to
				// temp_small.jpg is recompressed at JPEG quality 30.
				Bitmap bitmap = loadBitmapFromURI (myUri, 800);

				MemoryStream ms = new MemoryStream();
				bitmap.Compress(Bitmap.CompressFormat.Jpeg, 30, ms);
				leftpicture.SetImageBitmap(bitmap);    
				// Replace turns the temp.jpg path into its temp_small.jpg sibling; the old copy is
				// deleted before the new bytes are written.
				string _filesmall = _file.Path.Replace ("temp.jpg", "temp_small.jpg");
				File smallFile = new File (_filesmall);
				if (smallFile.Exists ()) {
					smallFile.Delete ();
				}
				System.IO.File.WriteAllBytes (_filesmall, ms.ToArray ());
			}
			else {
				this.Finish();	
			}
			
		}
		private Bitmap loadBitmapFromURI (Android.Net.Uri uri, int maxDimension)
		{
			
			Stream inputStream = ContentResolver.OpenInputStream (uri);
			BitmapFactory.Options options = new BitmapFactory.Options ();
			// First pass reads only the dimensions; with InJustDecodeBounds set, no pixels are
			// decoded.
			options.InJustDecodeBounds = true;
			Bitmap bitmap = BitmapFactory.DecodeStream (inputStream, null, options);
			inputStream.Close ();
			int inSampleSize = 1;
			// The exponent is log2 of the largest side over maxDimension, rounded, so the factor
			// is a power of two: 3264 against 800 gives log2 4.08 ≈ 2.03, rounded to 2, factor 4
			// and an 816-pixel side; 1000 gives log2 1.25 ≈ 0.32, rounded to 0, factor 1. Rounding
			// can leave the result slightly above maxDimension.
			if (options.OutHeight > maxDimension || options.OutWidth > maxDimension) {
				inSampleSize = (int)Math.Pow (2, (int)Math.Round (Math.Log ((double)maxDimension / (double)Math.Max (options.OutHeight, options.OutWidth)) / Math.Log (0.5)));
			}

			// Fresh options and a reopened stream are needed because the bounds pass consumed and
			// closed the first stream.
			options = new BitmapFactory.Options ();
			options.InSampleSize = inSampleSize;
			inputStream = ContentResolver.OpenInputStream (uri);
			bitmap = BitmapFactory.DecodeStream (inputStream, null, options);
			inputStream.Close ();
			return bitmap;
		}
	}
}
