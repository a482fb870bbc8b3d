using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using System.Json;
using Android.Text.Method;
using TorleVex;

using System.Security.Cryptography;

namespace lorvetia.activity
{
    [Activity(Label = "My Activity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ProgramInformation : Activity
    {
        //关于我们的内容
        private String gywm_content = "\t\t\t\t “我读报”是milano自主研发的一款集数字报刊订阅、新闻个性化定制、互动分享为一体的新一代数字报刊阅读服务系统。\n\t\t\t\t"
                                               + "“我读报”通过无线互联网发行500多家报刊，用户可以在手持终端阅读原版原式的报纸；“我读报”还具有强大的新闻定制功能，为您推送精选报摘；“语音读报”功能，使您能够“听报”；“拍拍读报”拍照报头即可订阅数字报刊；“我读报”还通过LBS方便您查看周边发生的新闻；灵活的互动分享体系，使读者可以通过微博、微信等渠道，和亲人朋友共享新闻资讯。\n\t\t\t\t"
                                               + "同时，“我读报”通过云系统，为300家报刊社提供新媒体出版系统解决方案，实现多终端全媒体的报刊发行与阅读服务，同报刊社一起引领无线互联网数字出版大潮。\n\t\t\t\t"
                                                + "“我读报”—中国最大的数字报刊发行机构。";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ProgramInformation);
            TextView textView = FindViewById<TextView>(Resource.Id.title_center);
            TextView contentView = FindViewById<TextView>(Resource.Id.content);
            TextView footView = FindViewById<TextView>(Resource.Id.foot_text);
            FrameLayout device_remove = FindViewById<FrameLayout>(Resource.Id.device_remove); //获取整体布局
            LinearLayout xieyi = FindViewById<LinearLayout>(Resource.Id.xieyi);
            String Args_Value = Intent.GetStringExtra("row");
            // Scrolling movement lets the long about text scroll inside its TextView.
            contentView.MovementMethod = ScrollingMovementMethod.Instance;

            // Convert.ToString(0) is "0"; a null extra or any other value falls through to the
            // about branch.
            if (Args_Value == Convert.ToString(0))//如果为功能介绍
            {
                textView.SetText("功能介绍", TextView.BufferType.Normal);
                HorizontalPager Hor_Pager = new HorizontalPager(this);
                //图片
                ImageView image1 = new ImageView(this);
                ImageView image2 = new ImageView(this);
                ImageView image3 = new ImageView(this);
                Hor_Pager = new HorizontalPager(this);
                //放置图片
                image1.SetImageResource(Resource.Drawable.fun1);
                // FitXy stretches each picture to fill its page whatever its aspect ratio.
                image1.SetScaleType(ImageView.ScaleType.FitXy);
                image2.SetImageResource(Resource.Drawable.fun2);
                image2.SetScaleType(ImageView.ScaleType.FitXy);
                image3.SetImageResource(Resource.Drawable.fun3);
                image3.SetScaleType(ImageView.ScaleType.FitXy);
                // Pages appear in the order they are added, so the three images are swiped through
                // in this sequence.
                Hor_Pager.AddView(image1);
                Hor_Pager.AddView(image2);
                Hor_Pager.AddView(image3);
                // The pager is added as a child of the existing frame, on top of whatever the
                // layout already holds.
                device_remove.AddView(Hor_Pager);
            }
            else//如果为关于我们
            {
                int startYear = 2013;
                // The footer shows a single year until the current year passes the start year,
                // then a range ending at the current year.
                if (DateTime.Now.Year <= startYear)
                    footView.SetText("Copyright @ 2013 zalrebex All Rights Reserved", TextView.BufferType.Normal);
                else
                    footView.SetText("Copyright @ 2013 — " + DateTime.Now.Year.ToString() + "zalrebex All Rights Reserved", TextView.BufferType.Normal);
                // The agreement section is made visible only in the about branch.
                xieyi.Visibility = ViewStates.Visible; //如果为关于我们
                textView.SetText("关于我们", TextView.BufferType.Normal);
                contentView.SetText(gywm_content, TextView.BufferType.Normal);
            }





            //左边返回按钮
            ImageView imgLeft = FindViewById<ImageView>(Resource.Id.title_left);
            // The left title image acts as a back button by finishing this activity.
            imgLeft.Click += delegate
            {
                this.Finish();
            };
        }
    }
}
