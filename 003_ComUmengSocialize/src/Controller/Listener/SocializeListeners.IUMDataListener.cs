/*
 * Declares a Java listener interface for C# with a start callback and a completion callback. The
 * completion callback hands over an int and a Java map exposed as IDictionary<string,
 * Java.Lang.Object>. The attribute on the interface names the invoker that wraps Java
 * implementations, and the method connectors name its handlers.
 */
using System;
using System.Collections.Generic;

using Android.Runtime;
using Android.Content;
using Android.Views;
using Android.Widget;
using System.Collections;
using Java.Interop;

namespace Com.Umeng.Socialize.Controller.Listener {
	public abstract partial class SocializeListeners {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.umeng.socialize.controller.listener']/interface[@name='SocializeListeners.UMDataListener']"
		[Register ("com/umeng/socialize/controller/listener/SocializeListeners$UMDataListener", "", "Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IUMDataListenerInvoker")]
		public interface IUMDataListener : IJavaObject {
			
			/// <summary>
			/// The signature (ILjava/util/Map;)V becomes an int plus a dictionary whose values stay
			/// Java objects, so callers must cast them to use them.
			/// </summary>
			[Register ("onComplete", "(ILjava/util/Map;)V", "GetOnComplete_ILjava_util_Map_Handler:Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IUMDataListenerInvoker, UmengLib")]
			void OnComplete (int p0, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1);

			
			/// <summary>
			/// The ()V signature means no data; only the event of starting is reported.
			/// </summary>
			[Register ("onStart", "()V", "GetOnStartHandler:Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IUMDataListenerInvoker, UmengLib")]
			void OnStart ();
		}
	}

}
