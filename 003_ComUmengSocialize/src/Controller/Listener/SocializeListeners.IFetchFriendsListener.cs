/*
 * Declares a two-callback Java listener interface for C#, a start notice plus a completion that
 * delivers an int and a Java list of UMFriend. The invoker named on the interface wraps Java
 * instances, and the connectors route Java calls to it.
 */
using Android.Runtime;

namespace Com.Umeng.Socialize.Controller.Listener {
	public abstract partial class SocializeListeners {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.umeng.socialize.controller.listener']/interface[@name='SocializeListeners.FetchFriendsListener']"
		[Register ("com/umeng/socialize/controller/listener/SocializeListeners$FetchFriendsListener", "", "Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IFetchFriendsListenerInvoker")]
		public interface IFetchFriendsListener : IJavaObject {
			
			/// <summary>
			/// The signature (ILjava/util/List;)V maps to an int and an IList&lt;UMFriend&gt;, with
			/// no return value.
			/// </summary>
			[Register ("onComplete", "(ILjava/util/List;)V", "GetOnComplete_ILjava_util_List_Handler:Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IFetchFriendsListenerInvoker, UmengLib")]
			void OnComplete (int p0, global::System.Collections.Generic.IList<global::Com.Umeng.Socialize.Bean.UMFriend> p1);

			
			/// <summary>
			/// Takes nothing and returns nothing; its connector points at the same-named handler in
			/// IFetchFriendsListenerInvoker.
			/// </summary>
			[Register ("onStart", "()V", "GetOnStartHandler:Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IFetchFriendsListenerInvoker, UmengLib")]
			void OnStart ();
		}
	}

}
