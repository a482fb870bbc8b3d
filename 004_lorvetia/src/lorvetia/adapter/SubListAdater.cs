/*
 * Two list adapters bind newspaper entries to rows. SubListAdater shows logo, name, latest issue
 * and a star rating. Its subscribe button first checks whether the signed-in user can already read
 * the tapped paper's issue: it looks in the "DranoRioSetFontColor" preferences (a "|"-joined id
 * list and a hashed timestamp key), then asks uAPI on a worker thread and writes the answer back
 * into that list. The answer reaches the UI thread through the isCanReadArticle field and chooses
 * between a toast and SubscribeActivity. SubListItemsAdapter shows only logo and name, and looks
 * up a category name from the id passed to its constructor.
 */
using System;
using System.Collections.Generic;

using System.Text;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using TorleVex.Model;
using TorleVex;
using TorleVex.Data;
using System.Json;
namespace lorvetia.adapter
{
	public class SubListAdater : BaseAdapter<newspaper> {

		    /// <summary>
		    /// Used to inflate rows, open the preferences file, start activities and post work back
		    /// with RunOnUiThread.
		    /// </summary>
		    Activity context;
		
			private TorleVex.userAPI uAPI = new TorleVex.userAPI();
			private TorleVex.BaseApi bApi = new BaseApi();
		    public List<newspaper> SubpaperList;  
				/// <summary>
				/// Raw server reply from the last remote check, passed to SubscribeActivity as an
				/// extra; it keeps its previous value, initially empty, when the stored list
				/// answers or the remote call throws.
				/// </summary>
				private string spNumberString = string.Empty;
			public SubListAdater(Activity context, List<newspaper> subpaperList) {
		
		        this.context = context; 
		        this.SubpaperList = subpaperList;
		    }
		
		    /// <summary>
		    /// Same lookup as the indexer; an out-of-range position throws
		    /// ArgumentOutOfRangeException.
		    /// </summary>
		    public newspaper GetSubpaperByPosition(int position)
		    {
		        return SubpaperList[position];
		    }
		    public override int Count
		    {
		        get { return this.SubpaperList.Count; }
		    }
		
		    public override newspaper this[int position]  {
		        get { return SubpaperList[position]; }
		    }


			/// <summary>
			/// Reads a timestamp stored under the key bApi.MD5Hash builds from "fontcolor_" plus
			/// characters 8 to 10 of the issue id, which are the first three characters of the
			/// newspaper id after the eight date digits (id "12345" gives "123"); shorter ids make
			/// Substring throw. A stored time counts when it plus five minutes is not before fifty
			/// years ago; otherwise the entry is blanked. Empty or missing values return false, and
			/// text that is not a date makes Convert.ToDateTime throw.
			/// </summary>
			private bool CheckLocalAuth(string issueid) 
			{
				ISharedPreferences setInfo = context. GetSharedPreferences("DranoRioSetFontColor", FileCreationMode.Private);
				string issueKey = bApi.MD5Hash ("fontcolor_" + issueid.Substring (8, 3));
				ISharedPreferencesEditor editor = setInfo.Edit ();
				string returnCode = setInfo.GetString (issueKey, string.Empty);
				if (!string.IsNullOrEmpty (returnCode)) {
					DateTime date = Convert.ToDateTime (returnCode);
					if (date.AddMinutes (5) >= DateTime.Now.AddYears (-50)) {
						return true;
					} else {
						// Writing an empty string instead of removing the key works because the
						// IsNullOrEmpty check treats empty the same as absent.
						editor.PutString (issueKey, string.Empty);
						editor.Commit ();
					}
				}
				return false;
			}

			/// <summary>
			/// Written by CheckIssueAuth on the worker thread, then read and reset on the UI
			/// thread; every row's button shares this one flag.
			/// </summary>
			private bool isCanReadArticle = false;
			/// <summary>
			/// The "fontcolor" entry holds issue ids, each followed by "|". A substring match
			/// there, or a positive CheckLocalAuth, grants access without a network call. Otherwise
			/// the server reply must be JSON whose "result" is "1". Yes appends the id, no removes
			/// every "id|", and the list is saved either way. Any exception in the remote branch is
			/// swallowed, so the flag stays unset and the list is not changed.
			/// </summary>
			private void CheckIssueAuth(string issueid, UserInfo uInfo)
			{
				ISharedPreferences setInfo = context. GetSharedPreferences("DranoRioSetFontColor", FileCreationMode.Private);
				string isFontColorSet = setInfo.GetString("fontcolor", string.Empty);
				if (isFontColorSet.IndexOf(issueid) >= 0 || CheckLocalAuth(issueid)) {
					isCanReadArticle = true ;
				} else {
					try {
				      spNumberString = uAPI.CheckIssueAuthString(issueid, WebHelper.GetUserPhoneNumber(context,uInfo));
						JsonValue tmpJsonValue= bApi.JsonStr2JsonObj (spNumberString);
						ISharedPreferencesEditor editor = setInfo.Edit ();
						if(tmpJsonValue.ContainsKey("result")&& tmpJsonValue.GetValue("result") == "1")  
						{
							isCanReadArticle = true;
							// Example: a stored list "A|" with a granted id B is saved as "A|B|".
							isFontColorSet = isFontColorSet + issueid + "|";
						}
						else
						{
							isFontColorSet = isFontColorSet.Replace(issueid + "|", string.Empty);
						}
						editor.PutString("fontcolor", isFontColorSet);
						editor.Commit();
					} catch {}
				}		
			
			}
		    /// <summary>
		    /// Reuses a recycled row only when it is a TableLayout; otherwise inflates listitemSub.
		    /// Only freshly inflated rows get the click handler, so the button Tag, not a captured
		    /// position, says which paper was tapped.
		    /// </summary>
		    public override View GetView(int position, View convertView, ViewGroup parent)
		    {
		        newspaper item = SubpaperList[position];
		        View view = convertView;
		        if (convertView == null || !(convertView is TableLayout))
		        {
		           view = context.LayoutInflater.Inflate(Resource.Layout.listitemSub, parent, false);
					//报纸订阅按钮
					ImageView Iv_Sub = view.FindViewById<ImageView>(Resource.Id.Iv_sub);	                
					Iv_Sub.Tag = position;
					Iv_Sub.Click += delegate
					{
						// Reading Tag at click time picks up the position refreshed on recycled
						// rows.
						int tag = Convert.ToInt32( Iv_Sub.Tag );
						newspaper sub = this.SubpaperList[tag];
						
						TorleVex.Data.UserInfo uInfo = uAPI.GetCurrentLoginUser();
						// With no signed-in user the login screen opens and neither the dialog nor
						// the check starts.
						if(uInfo == null || string.IsNullOrEmpty(uInfo.username)) 
					    {
							Intent intent = new Intent(context, typeof(LoginRegActivity));
							context.StartActivity (intent);
							return ;
						}
						ProgressDialog pd = ProgressDialog.Show(context, null, "加载中...", true);
						// The issue id is the publisher field parsed as a date in yyyyMMdd form,
						// followed by the newspaper id; if the field is not a date, today's date
						// is used.
						string issueid = string.Empty;
						try{
							issueid = Convert.ToDateTime(sub.Publisher).ToString("yyyyMMdd")  + sub.NewsPaperID;
						}catch{
						  issueid = DateTime.Now.ToString("yyyyMMdd")  + sub.NewsPaperID;
						}
						// The check may call the server, so it runs off the UI thread; hiding the
						// dialog and acting on the result happen back on the UI thread.
						System.Threading.Thread readThread = new System.Threading.Thread(delegate () {
										CheckIssueAuth( issueid, uInfo);
										context.RunOnUiThread(() => 
										{									
											pd.Hide();
											if(isCanReadArticle) 
											{
												 // Reset so this answer does not carry over to the
												 // next tap on any row.
												 isCanReadArticle = false;
												 Toast.MakeText(context, "您已经订阅该报纸，无需再次订阅", ToastLength.Short).Show();
											} else {
												 // Not readable, or the check failed: open
												 // subscription with the paper details, the computed
												 // issue id and the last server reply.
												 Intent intent = new Intent(context, typeof(SubscribeActivity));   
								                	intent.PutExtra("subscribe_newspaperid", sub.NewsPaperID);
								                	intent.PutExtra("subscribe_newspapername", sub.NewspaperName);
								                	intent.PutExtra("subscribe_newspaperimg", sub.SmallPicture);
							                	intent.PutExtra("subscribe_currentissue", sub.Publisher);	                	
								                	intent.PutExtra("subscribe_issueid", issueid);
								                 	intent.PutExtra("spNumberString", spNumberString);
								                	context.StartActivity(intent);
											}
										});	
						});
						readThread.Start ();
					};
		        }
				else
				{
					//刷新Tag值
					ImageView Iv_Sub = view.FindViewById<ImageView>(Resource.Id.Iv_sub);	  
					Iv_Sub.Tag = position;
				}
					ImageView Ic_News = view.FindViewById(Resource.Id.Ic_news) as ImageView;				     
					ImageView Ic_Star1 = view.FindViewById(Resource.Id.Ic_star1) as ImageView;
		            ImageView Ic_Star2 = view.FindViewById(Resource.Id.Ic_star2) as ImageView;
		            ImageView Ic_Star3 = view.FindViewById(Resource.Id.Ic_star3) as ImageView;
		            ImageView Ic_Star4 = view.FindViewById(Resource.Id.Ic_star4) as ImageView;
		            ImageView Ic_Star5 = view.FindViewById(Resource.Id.Ic_star5) as ImageView;
		            TextView Tv_Name = view.FindViewById(Resource.Id.Tv_name) as TextView;
		            TextView Tv_LastIssue = view.FindViewById(Resource.Id.Tv_lastissue) as TextView;
		            UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(Ic_News, item.SmallPicture,
		                                                     Resource.Drawable.ic_launcher, 604800000L);
		            Tv_Name.SetText(item.NewspaperName,TextView.BufferType.Normal);
		           	Tv_LastIssue.SetText("最新：" + item.Publisher,TextView.BufferType.Normal);
	               // Integer division turns Grade into a star count: 7 gives 3 stars, 0 or 1 gives
	               // none, and 12 or more also gives none because no case matches.
	               int grade = item.Grade / 2;
	                // Every star is hidden first because a recycled row keeps the visibility set
	                // for its previous item.
	                Ic_Star1.Visibility = ViewStates.Gone;
	                Ic_Star2.Visibility = ViewStates.Gone;
	                Ic_Star3.Visibility = ViewStates.Gone;
	                Ic_Star4.Visibility = ViewStates.Gone;
	                Ic_Star5.Visibility = ViewStates.Gone;
	                switch (grade)
	                {
	                    case 1:
	                        Ic_Star1.Visibility = ViewStates.Visible;
	                        break;
	                    case 2:
	                        Ic_Star1.Visibility = ViewStates.Visible;
	                        Ic_Star2.Visibility = ViewStates.Visible;
	                        break;
	                    case 3:
	                        Ic_Star1.Visibility = ViewStates.Visible;
	                        Ic_Star2.Visibility = ViewStates.Visible;
	                        Ic_Star3.Visibility = ViewStates.Visible;
	                        break;
	                    case 4:
	                        Ic_Star1.Visibility = ViewStates.Visible;
	                        Ic_Star2.Visibility = ViewStates.Visible;
	                        Ic_Star3.Visibility = ViewStates.Visible;
	                        Ic_Star4.Visibility = ViewStates.Visible;
	                        break;
	                    case 5:
	                        Ic_Star1.Visibility = ViewStates.Visible;
	                        Ic_Star2.Visibility = ViewStates.Visible;
	                        Ic_Star3.Visibility = ViewStates.Visible;
	                        Ic_Star4.Visibility = ViewStates.Visible;
	                        Ic_Star5.Visibility = ViewStates.Visible;
	                        break;
				}
	            return view;
		    }
		
		    /// <summary>
		    /// Ids are just positions, so they change when the list changes.
		    /// </summary>
		    public override long GetItemId(int position)
		    {
		        return position;
		    }
		}
		
	/// <summary>
	/// Row adapter for one category's papers that fills only logo and name and attaches no
	/// subscribe handling to its rows.
	/// </summary>
	public class SubListItemsAdapter: BaseAdapter<newspaper> {
	
		    private Activity context;
		     
		    public List<newspaper> SubpaperList;   
		
				private TorleVex.BaseApi bApi = new BaseApi();
				private TorleVex.userAPI uAPI = new TorleVex.userAPI();
				private string spNumberString = string.Empty;
				private string className = string.Empty;
		    /// <summary>
		    /// Loaded through paperAPI as a field initializer, so it exists before the constructor
		    /// body indexes it.
		    /// </summary>
		    private List<category> cateList = new TorleVex.paperAPI().GetPaperCategories();
			private string Publisher = string.Empty;
				public SubListItemsAdapter(Activity context, List<newspaper> subpaperList, int classId) {
		
		        this.context = context; 
		        this.SubpaperList = subpaperList;
		        // A classId of 100 leaves className empty; any other value indexes cateList and
		        // throws when out of range.
		        if (classId != 100)
		        {
		            this.className = cateList[classId].name;
		        }
		        else
		        {
		            this.className = string.Empty;
		        }
		    }
		
		    public newspaper GetSubpaperByPosition(int position)
		    {
		        return SubpaperList[position];
		    }
		    public override int Count
		    {
		        get { return this.SubpaperList.Count; }
		    }
		
		    public override newspaper this[int position]  {
		        get { return SubpaperList[position]; }
		    }
		
			/// <summary>
			/// Same stored-timestamp lookup as in SubListAdater, against the same preferences file.
			/// </summary>
			private bool CheckLocalAuth(string issueid) 
			{
				ISharedPreferences setInfo = context. GetSharedPreferences("DranoRioSetFontColor", FileCreationMode.Private);
				string issueKey = bApi.MD5Hash ("fontcolor_" + issueid.Substring (8, 3));
				ISharedPreferencesEditor editor = setInfo.Edit ();
				string returnCode = setInfo.GetString (issueKey, string.Empty);
				if (!string.IsNullOrEmpty (returnCode)) {
					DateTime date = Convert.ToDateTime (returnCode);
					if (date.AddMinutes (5) >= DateTime.Now.AddYears (-50)) {
						return true;
					} else {
						editor.PutString (issueKey, string.Empty);
						editor.Commit ();
					}
				}
				return false;
			}

			private bool isCanReadArticle = false;
			/// <summary>
			/// Same check as SubListAdater.CheckIssueAuth on the same "fontcolor" list, so an id
			/// saved by either adapter is seen by the other.
			/// </summary>
			private void CheckIssueAuth(string issueid, UserInfo uInfo)
			{
				ISharedPreferences setInfo = context. GetSharedPreferences("DranoRioSetFontColor", FileCreationMode.Private);
				string isFontColorSet = setInfo.GetString("fontcolor", string.Empty);
				if (isFontColorSet.IndexOf(issueid) >= 0 || CheckLocalAuth(issueid)) {
					isCanReadArticle = true ;
				} else {
					try {
						spNumberString = uAPI.CheckIssueAuthString(issueid, WebHelper.GetUserPhoneNumber(context,uInfo));
						JsonValue tmpJsonValue= bApi.JsonStr2JsonObj (spNumberString);
						ISharedPreferencesEditor editor = setInfo.Edit ();
						if(tmpJsonValue.ContainsKey("result")&& tmpJsonValue.GetValue("result") == "1")  
						{
							isCanReadArticle = true;
							isFontColorSet = isFontColorSet + issueid + "|";
						}
						else
						{
							isFontColorSet = isFontColorSet.Replace(issueid + "|", string.Empty);
						}
						editor.PutString("fontcolor", isFontColorSet);
						editor.Commit();
					} catch {}
				}		
				
			}

		    /// <summary>
		    /// Reuses only TableLayout views, like SubListAdater, but inflates TListItemSub and
		    /// fills just logo and name.
		    /// </summary>
		    public override View GetView(int position, View convertView, ViewGroup parent)
		    {
		        newspaper item = SubpaperList[position];
		        View view = convertView;
		        if (convertView == null || !(convertView is TableLayout))
		        {
		           view = context.LayoutInflater.Inflate(Resource.Layout.TListItemSub, parent, false);
		        }
				view.FindViewById<ImageView>(Resource.Id.Iv_sub);
		        ImageView Ic_News = view.FindViewById(Resource.Id.Ic_news) as ImageView; 
		        TextView Tv_Name = view.FindViewById(Resource.Id.Tv_name) as TextView;
		        UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(Ic_News, item.SmallPicture,
		                                                     Resource.Drawable.ic_launcher, 604800000L);
		        Tv_Name.SetText(item.NewspaperName,TextView.BufferType.Normal);
		        return view;
		    }
		
		    public override long GetItemId(int position)
		    {
		        return position;
		    }
		}
}
