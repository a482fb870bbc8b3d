/*
 * Declares a Java listener interface with a start callback and a completion callback, so C# code
 * can implement it or wrap a Java implementation. The completion callback carries an int, a Java
 * list of UMComment and a SocializeEntity. Each Register attribute pairs a method with its Java
 * name, its JNI signature and the invoker handler that serves calls from Java.
 */
using System.Collections.Generic;

using Android.Runtime;
using Android.Content;
using Android.Views;
using Android.Widget;
using System.Collections;
using Java.Interop;

namespace Com.Umeng.Socialize.Controller.Listener {
	public abstract partial class SocializeListeners {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.umeng.socialize.controller.listener']/interface[@name='SocializeListeners.FetchCommetsListener']"
		[Register ("com/umeng/socialize/controller/listener/SocializeListeners$FetchCommetsListener", "", "Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IFetchCommetsListenerInvoker")]
		public interface IFetchCommetsListener : IJavaObject {
			
			[Register ("onComplete", "(ILjava/util/List;Lcom/umeng/socialize/bean/SocializeEntity;)V", "GetOnComplete_ILjava_util_List_Lcom_umeng_socialize_bean_SocializeEntity_Handler:Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IFetchCommetsListenerInvoker, UmengLib")]
			void OnComplete (int p0, global::System.Collections.Generic.IList<global::Com.Umeng.Socialize.Bean.UMComment> p1, global::Com.Umeng.Socialize.Bean.SocializeEntity p2);

			
			/// <summary>
			/// The ()V signature means no arguments and no result; the handler name
			/// GetOnStartHandler recurs in each fetch-style invoker.
			/// </summary>
			[Register ("onStart", "()V", "GetOnStartHandler:Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IFetchCommetsListenerInvoker, UmengLib")]
			void OnStart ();
		}
	}

}
