/*
 * Declares a Java listener interface with two void callbacks so that C# code can implement it or
 * receive a Java object that implements it. Each method's Register attribute binds it to a Java
 * name and a JNI signature. The attribute on the interface names the invoker that wraps Java-side
 * instances. The invoker's Get...Handler methods, named in the connectors, route calls from Java
 * back to managed code.
 */
using System;
using Android.Runtime;

namespace Com.Umeng.Socialize.Controller.Listener {
	public abstract partial class SocializeListeners {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.umeng.socialize.controller.listener']/interface[@name='SocializeListeners.DirectShareListener']"
		[Register ("com/umeng/socialize/controller/listener/SocializeListeners$DirectShareListener", "", "Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IDirectShareListenerInvoker")]
		public interface IDirectShareListener : IJavaObject {
			
			/// <summary>
			/// The JNI signature (Lcom/umeng/socialize/bean/SHARE_MEDIA;)V takes one SHARE_MEDIA
			/// object and returns void; the connector names the handler method on the invoker.
			/// </summary>
			[Register ("onAuthenticated", "(Lcom/umeng/socialize/bean/SHARE_MEDIA;)V", "GetOnAuthenticated_Lcom_umeng_socialize_bean_SHARE_MEDIA_Handler:Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IDirectShareListenerInvoker, UmengLib")]
			void OnAuthenticated (global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p0);

			
			/// <summary>
			/// Its signature takes a java.lang.String and then a SHARE_MEDIA, so arguments keep
			/// that order; the Java string reaches managed code as a string.
			/// </summary>
			[Register ("onOauthComplete", "(Ljava/lang/String;Lcom/umeng/socialize/bean/SHARE_MEDIA;)V", "GetOnOauthComplete_Ljava_lang_String_Lcom_umeng_socialize_bean_SHARE_MEDIA_Handler:Com.Umeng.Socialize.Controller.Listener.SocializeListeners/IDirectShareListenerInvoker, UmengLib")]
			void OnOauthComplete (string p0, global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p1);
		}
	}

}
