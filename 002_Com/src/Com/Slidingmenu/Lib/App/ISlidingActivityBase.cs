/*
 * Binds a Java sliding-activity interface to C#. Each member carries a Register attribute with the
 * Java method name, its JNI signature and a connector naming a handler on
 * ISlidingActivityBaseInvoker in the SlidingMenuJava assembly. Implementers expose their
 * SlidingMenu, set the view shown behind the content, enable sliding of the action bar, and switch
 * between the above and behind views.
 */
using Android.Runtime;
using Android.Views;
using Com.Slidingmenu.Lib;
namespace Com.Slidingmenu.Lib.App {
	/// <summary>
	/// The third argument names the invoker type used to wrap a Java object implementing this
	/// interface when it reaches managed code.
	/// </summary>
	[global::Android.Runtime.Register ("com/slidingmenu/lib/app/SlidingActivityBase", "", "Com.Slidingmenu.Lib.App.ISlidingActivityBaseInvoker")]
	public interface ISlidingActivityBase : IJavaObject {
		SlidingMenu SlidingMenu {
			[Register ("getSlidingMenu", "()Lcom/slidingmenu/lib/SlidingMenu;", "GetGetSlidingMenuHandler:Com.Slidingmenu.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuJava")] get;
		}

		/// <summary>
		/// The three SetBehindContentView overloads share one Java name and are told apart only by
		/// JNI signature: a View, a View with LayoutParams, or an int.
		/// </summary>
		[Register ("setBehindContentView", "(Landroid/view/View;)V", "GetSetBehindContentView_Landroid_view_View_Handler:Com.Slidingmenu.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuJava")]
		void SetBehindContentView (View p0);

		[Register ("setBehindContentView", "(Landroid/view/View;Landroid/view/ViewGroup$LayoutParams;)V", "GetSetBehindContentView_Landroid_view_View_Landroid_view_ViewGroup_LayoutParams_Handler:Com.Slidingmenu.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuJava")]
		void SetBehindContentView (View p0, ViewGroup.LayoutParams p1);

		[Register ("setBehindContentView", "(I)V", "GetSetBehindContentView_IHandler:Com.Slidingmenu.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuJava")]
		void SetBehindContentView (int p0);

		[Register ("setSlidingActionBarEnabled", "(Z)V", "GetSetSlidingActionBarEnabled_ZHandler:Com.Slidingmenu.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuJava")]
		void SetSlidingActionBarEnabled (bool p0);

		[Register ("showAbove", "()V", "GetShowAboveHandler:Com.Slidingmenu.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuJava")]
		void ShowAbove ();

		[Register ("showBehind", "()V", "GetShowBehindHandler:Com.Slidingmenu.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuJava")]
		void ShowBehind ();

		[Register ("toggle", "()V", "GetToggleHandler:Com.Slidingmenu.Lib.App.ISlidingActivityBaseInvoker, SlidingMenuJava")]
		void Toggle ();

	}
}
