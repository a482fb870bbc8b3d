/*
 * Declares a two-callback Java listener interface for C#, a start notice plus a completion that
 * delivers an int and a SocializeUser. The Register attributes bind each member to Java and name
 * the invoker that serves Java-side calls.
 */
using Android.Runtime;

namespace Com.Umeng.Socialize.Controller.Listener {
	public abstract partial class SocializeListeners {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.umeng.socialize.controller.listener']/interface[@name='SocializeListeners.FetchUserListener']"
		[Register ("com/umeng/socialize/controller/listener/SocializeListeners$FetchUserListener", "", "Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IFetchUserListenerInvoker")]
		public interface IFetchUserListener : IJavaObject {
			
			/// <summary>
			/// In the signature (ILcom/umeng/socialize/bean/SocializeUser;)V the int comes first
			/// and the SocializeUser object second; neither is a collection.
			/// </summary>
			[Register ("onComplete", "(ILcom/umeng/socialize/bean/SocializeUser;)V", "GetOnComplete_ILcom_umeng_socialize_bean_SocializeUser_Handler:Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IFetchUserListenerInvoker, UmengLib")]
			void OnComplete (int p0, global::Com.Umeng.Socialize.Bean.SocializeUser p1);

			
			/// <summary>
			/// The ()V signature has no arguments, so only the call itself crosses the boundary.
			/// </summary>
			[Register ("onStart", "()V", "GetOnStartHandler:Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IFetchUserListenerInvoker, UmengLib")]
			void OnStart ();
		}
	}

}
