/*
 * Connects Java's XWalkUIClient callbacks to managed code in both directions, and wraps the four
 * nested Java enums that appear as callback arguments. When Java fires a callback, it reaches a
 * static n_ entry point through a delegate that the matching Get...Handler method builds once; the
 * entry point wraps the raw JNI handles as managed objects and calls the public virtual method, so
 * a subclass override runs. When managed code calls one of those virtual methods, the call goes
 * the other way, into the Java implementation, through a cached method ID. The class handle,
 * constructor ID, method IDs, field IDs and delegates are all static caches shared by every
 * instance and filled on first use. In each virtual method, comparing GetType() with ThresholdType
 * picks a virtual or a nonvirtual Java call, so an override can call its base without looping back
 * into itself. Managed strings passed to Java become local references that are deleted after each
 * call.
 */
using System;
using Android.Runtime;

namespace Org.Xwalk.Core {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']"
	[global::Android.Runtime.Register ("org/xwalk/core/XWalkUIClient", DoNotGenerateAcw=true)]
	public class XWalkUIClient : global::Java.Lang.Object {
		/// <summary>
		/// Cached reference to the Java class, filled by JNIEnv.FindClass on the first read of
		/// class_ref and reused afterwards; each bound class, nested ones too, keeps a cache of
		/// its own (the base class has no such field to share, so new hides nothing here).
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// Resolves org/xwalk/core/XWalkUIClient through the cache above; every method ID lookup
		/// and every static or nonvirtual call in this class uses this handle, so it must name the
		/// same Java class as the Register attribute.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/xwalk/core/XWalkUIClient", ref java_class_handle);
			}
		}

		/// <summary>
		/// Class used for nonvirtual calls: when the instance's runtime type is a managed subclass,
		/// the virtual methods below call the Java base implementation on this class rather than
		/// dispatching virtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in each virtual method: equal means the instance is exactly
		/// XWalkUIClient and a normal virtual Java call is made, while any subclass takes the
		/// nonvirtual path through ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (XWalkUIClient); }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer tells the runtime whether this wrapper
		/// takes over javaReference or only refers to it. The n_ entry points' GetObject lookups
		/// can produce wrappers through this constructor.
		/// </summary>
		protected XWalkUIClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Cached ID of the Java constructor that takes an XWalkView; it is used only when the
		/// exact XWalkUIClient type is built, because subclasses are created through
		/// StartCreateInstance with their own type.
		/// </summary>
		static IntPtr id_ctor_Lorg_xwalk_core_XWalkView_;
		// adding the [Register] attribute ensures that any not-overriden methods will also work.
		// (super.MethodName() invocations don't go through the Java class, so "override" methods don't work.)
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/constructor[@name='XWalkUIClient' and count(parameter)=1 and parameter[1][@type='org.xwalk.core.XWalkView']]"
		[Register (".ctor", "(Lorg/xwalk/core/XWalkView;)V", "")]
		public unsafe XWalkUIClient (global::Org.Xwalk.Core.XWalkView p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java peer already exists, for instance when Java created
			// the object and the runtime then built this managed instance, so no second Java
			// object is created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object must be an instance of that subclass's own
			// Java class, so that the methods it registers through the Get...Handler methods are
			// the ones Java calls; the exact base type uses the XWalkUIClient class directly.
			if (GetType () != typeof (XWalkUIClient)) {
				// StartCreateInstance allocates the Java object for GetType() and returns a local
				// reference; TransferLocalRef hands that reference to this wrapper, so Handle
				// becomes the reference the wrapper owns.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lorg/xwalk/core/XWalkView;)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same signature and argument only after the
				// handle is set, so a callback made during Java construction can already find this
				// managed instance.
				JNIEnv.FinishCreateInstance (Handle, "(Lorg/xwalk/core/XWalkView;)V", new JValue (p0));
				return;
			}

			// The constructor ID is looked up once; later constructions of the exact type reuse
			// it, and two threads racing here would both store the same ID.
			if (id_ctor_Lorg_xwalk_core_XWalkView_ == IntPtr.Zero)
				id_ctor_Lorg_xwalk_core_XWalkView_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/xwalk/core/XWalkView;)V");
			// Same two-step creation as the subclass branch, but against class_ref and the cached
			// constructor ID instead of a type name.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_xwalk_core_XWalkView_, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_xwalk_core_XWalkView_, new JValue (p0));
		}

		/// <summary>
		/// Delegate wrapping n_OnConsoleMessage, created once and kept in this static field so the
		/// function handed to Java stays reachable for as long as Java may call it.
		/// </summary>
		static Delegate cb_onConsoleMessage_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ILjava_lang_String_Lorg_xwalk_core_XWalkUIClient_ConsoleMessageType_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the third argument of the Register attribute on OnConsoleMessage, and called by
		/// the runtime by that name when it registers native methods for a subclass.
		/// JNINativeWrapper.CreateDelegate wraps the entry point with the runtime's exception
		/// handling. The Func lists JNIEnv, the Java this, five arguments and the bool result.
		/// </summary>
		static Delegate GetOnConsoleMessage_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ILjava_lang_String_Lorg_xwalk_core_XWalkUIClient_ConsoleMessageType_Handler ()
		{
			if (cb_onConsoleMessage_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ILjava_lang_String_Lorg_xwalk_core_XWalkUIClient_ConsoleMessageType_ == null)
				cb_onConsoleMessage_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ILjava_lang_String_Lorg_xwalk_core_XWalkUIClient_ConsoleMessageType_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr, IntPtr, bool>) n_OnConsoleMessage_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ILjava_lang_String_Lorg_xwalk_core_XWalkUIClient_ConsoleMessageType_);
			return cb_onConsoleMessage_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ILjava_lang_String_Lorg_xwalk_core_XWalkUIClient_ConsoleMessageType_;
		}

		/// <summary>
		/// Java's onConsoleMessage lands here. Each raw argument is wrapped with DoNotTransfer
		/// because JNI owns these local references for the length of the call. The virtual
		/// OnConsoleMessage then runs, so a subclass override decides the boolean that goes back to
		/// Java.
		/// </summary>
		static bool n_OnConsoleMessage_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ILjava_lang_String_Lorg_xwalk_core_XWalkUIClient_ConsoleMessageType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, IntPtr native_p3, IntPtr native_p4)
		{
			// jnienv is passed along so the lookup can find the managed peer already registered
			// for native__this instead of making a new wrapper.
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Both Java strings are copied into managed strings; the int p2 arrives as a plain
			// value and needs no conversion.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			// The Java enum constant becomes an instance of the ConsoleMessageType wrapper class
			// defined further down, not a C# enum value.
			XWalkUIClient.ConsoleMessageType p4 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType> (native_p4, JniHandleOwnership.DoNotTransfer);
			return __this.OnConsoleMessage (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for the Java onConsoleMessage, looked up against class_ref on the first
		/// managed call and reused for every instance.
		/// </summary>
		static IntPtr id_onConsoleMessage_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ILjava_lang_String_Lorg_xwalk_core_XWalkUIClient_ConsoleMessageType_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='onConsoleMessage' and count(parameter)=5 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='org.xwalk.core.XWalkUIClient.ConsoleMessageType']]"
		[Register ("onConsoleMessage", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;ILjava/lang/String;Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;)Z", "GetOnConsoleMessage_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ILjava_lang_String_Lorg_xwalk_core_XWalkUIClient_ConsoleMessageType_Handler")]
		public virtual unsafe bool OnConsoleMessage (global::Org.Xwalk.Core.XWalkView p0, string p1, int p2, string p3, global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType p4)
		{
			// The lookup runs only while the cache is zero; a race between threads only repeats
			// it, with the same result.
			if (id_onConsoleMessage_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ILjava_lang_String_Lorg_xwalk_core_XWalkUIClient_ConsoleMessageType_ == IntPtr.Zero)
				id_onConsoleMessage_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ILjava_lang_String_Lorg_xwalk_core_XWalkUIClient_ConsoleMessageType_ = JNIEnv.GetMethodID (class_ref, "onConsoleMessage", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;ILjava/lang/String;Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;)Z");
			// Both managed strings become new Java local references for the call and are deleted
			// afterwards; the XWalkView and enum arguments are passed by their existing handles.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			bool __ret;
			// Exact type: a virtual Java call. Subclass: a nonvirtual call into the Java
			// XWalkUIClient implementation, so base.OnConsoleMessage inside an override reaches
			// Java's code instead of dispatching back into the override. That branch looks up its
			// method ID again on every call rather than caching it.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_onConsoleMessage_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ILjava_lang_String_Lorg_xwalk_core_XWalkUIClient_ConsoleMessageType_, new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (native_p3), new JValue (p4));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onConsoleMessage", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;ILjava/lang/String;Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;)Z"), new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (native_p3), new JValue (p4));
			// Deletes the two local references only after the Java call has returned, because the
			// string handles must stay valid while Java reads them.
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p3);
			return __ret;
		}

		/// <summary>
		/// Delegate for onCreateWindowRequested, built on the first request by the handler method
		/// below and then kept for reuse.
		/// </summary>
		static Delegate cb_onCreateWindowRequested_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_InitiateBy_Landroid_webkit_ValueCallback_;
#pragma warning disable 0169
		/// <summary>
		/// Reached by name through the Register attribute; the Func takes JNIEnv, the Java this and
		/// three object references and returns bool, matching the Z return in the Java signature.
		/// </summary>
		static Delegate GetOnCreateWindowRequested_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_InitiateBy_Landroid_webkit_ValueCallback_Handler ()
		{
			if (cb_onCreateWindowRequested_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_InitiateBy_Landroid_webkit_ValueCallback_ == null)
				cb_onCreateWindowRequested_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_InitiateBy_Landroid_webkit_ValueCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnCreateWindowRequested_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_InitiateBy_Landroid_webkit_ValueCallback_);
			return cb_onCreateWindowRequested_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_InitiateBy_Landroid_webkit_ValueCallback_;
		}

		/// <summary>
		/// Java's onCreateWindowRequested enters here: the view, the InitiateBy constant and the
		/// callback are wrapped without ownership, and the override's boolean goes back to Java
		/// unchanged.
		/// </summary>
		static bool n_OnCreateWindowRequested_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_InitiateBy_Landroid_webkit_ValueCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkUIClient.InitiateBy p1 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.InitiateBy> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The android.webkit.ValueCallback reference is wrapped through the IValueCallback
			// interface binding, and the managed method receives it as that interface.
			global::Android.Webkit.IValueCallback p2 = global::Java.Lang.Object.GetObject<global::Android.Webkit.IValueCallback> (native_p2, JniHandleOwnership.DoNotTransfer);
			return __this.OnCreateWindowRequested (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onCreateWindowRequested, filled on the first managed call.
		/// </summary>
		static IntPtr id_onCreateWindowRequested_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_InitiateBy_Landroid_webkit_ValueCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='onCreateWindowRequested' and count(parameter)=3 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='org.xwalk.core.XWalkUIClient.InitiateBy'] and parameter[3][@type='android.webkit.ValueCallback']]"
		[Register ("onCreateWindowRequested", "(Lorg/xwalk/core/XWalkView;Lorg/xwalk/core/XWalkUIClient$InitiateBy;Landroid/webkit/ValueCallback;)Z", "GetOnCreateWindowRequested_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_InitiateBy_Landroid_webkit_ValueCallback_Handler")]
		public virtual unsafe bool OnCreateWindowRequested (global::Org.Xwalk.Core.XWalkView p0, global::Org.Xwalk.Core.XWalkUIClient.InitiateBy p1, global::Android.Webkit.IValueCallback p2)
		{
			if (id_onCreateWindowRequested_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_InitiateBy_Landroid_webkit_ValueCallback_ == IntPtr.Zero)
				id_onCreateWindowRequested_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_InitiateBy_Landroid_webkit_ValueCallback_ = JNIEnv.GetMethodID (class_ref, "onCreateWindowRequested", "(Lorg/xwalk/core/XWalkView;Lorg/xwalk/core/XWalkUIClient$InitiateBy;Landroid/webkit/ValueCallback;)Z");
			// This signature has no strings, so no local references are created or deleted around
			// the call.
			bool __ret;
			// Same virtual-or-nonvirtual choice as in OnConsoleMessage; whichever path runs, the
			// boolean Java returns is passed back to the caller.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_onCreateWindowRequested_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_InitiateBy_Landroid_webkit_ValueCallback_, new JValue (p0), new JValue (p1), new JValue (p2));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onCreateWindowRequested", "(Lorg/xwalk/core/XWalkView;Lorg/xwalk/core/XWalkUIClient$InitiateBy;Landroid/webkit/ValueCallback;)Z"), new JValue (p0), new JValue (p1), new JValue (p2));
			return __ret;
		}

		/// <summary>
		/// Delegate for onFullscreenToggled; it is an Action rather than a Func because the Java
		/// method returns void.
		/// </summary>
		static Delegate cb_onFullscreenToggled_Lorg_xwalk_core_XWalkView_Z;
#pragma warning disable 0169
		/// <summary>
		/// The Action's type parameters are JNIEnv, the Java this, the XWalkView reference and the
		/// bool, which JNI passes by value.
		/// </summary>
		static Delegate GetOnFullscreenToggled_Lorg_xwalk_core_XWalkView_ZHandler ()
		{
			if (cb_onFullscreenToggled_Lorg_xwalk_core_XWalkView_Z == null)
				cb_onFullscreenToggled_Lorg_xwalk_core_XWalkView_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_OnFullscreenToggled_Lorg_xwalk_core_XWalkView_Z);
			return cb_onFullscreenToggled_Lorg_xwalk_core_XWalkView_Z;
		}

		/// <summary>
		/// Java's onFullscreenToggled enters here; p1 is a primitive boolean and needs no wrapping,
		/// and the virtual call lets a subclass react.
		/// </summary>
		static void n_OnFullscreenToggled_Lorg_xwalk_core_XWalkView_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnFullscreenToggled (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onFullscreenToggled, matching the (Lorg/xwalk/core/XWalkView;Z)V
		/// signature.
		/// </summary>
		static IntPtr id_onFullscreenToggled_Lorg_xwalk_core_XWalkView_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='onFullscreenToggled' and count(parameter)=2 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='boolean']]"
		[Register ("onFullscreenToggled", "(Lorg/xwalk/core/XWalkView;Z)V", "GetOnFullscreenToggled_Lorg_xwalk_core_XWalkView_ZHandler")]
		public virtual unsafe void OnFullscreenToggled (global::Org.Xwalk.Core.XWalkView p0, bool p1)
		{
			if (id_onFullscreenToggled_Lorg_xwalk_core_XWalkView_Z == IntPtr.Zero)
				id_onFullscreenToggled_Lorg_xwalk_core_XWalkView_Z = JNIEnv.GetMethodID (class_ref, "onFullscreenToggled", "(Lorg/xwalk/core/XWalkView;Z)V");
			// A void call with a handle and a primitive, so nothing is returned and no local
			// references are made; a subclass again takes the nonvirtual path.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onFullscreenToggled_Lorg_xwalk_core_XWalkView_Z, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onFullscreenToggled", "(Lorg/xwalk/core/XWalkView;Z)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate for onIconAvailable, created lazily by the handler below.
		/// </summary>
		static Delegate cb_onIconAvailable_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_os_Message_;
#pragma warning disable 0169
		/// <summary>
		/// Called by the runtime through the name in the Register attribute; the Action takes
		/// JNIEnv, this and three object references.
		/// </summary>
		static Delegate GetOnIconAvailable_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_os_Message_Handler ()
		{
			if (cb_onIconAvailable_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_os_Message_ == null)
				cb_onIconAvailable_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_os_Message_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnIconAvailable_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_os_Message_);
			return cb_onIconAvailable_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_os_Message_;
		}

		/// <summary>
		/// Entry for onIconAvailable: converts the view, the string p1 and the android.os.Message
		/// p2 into managed objects without taking ownership, then calls the virtual method.
		/// </summary>
		static void n_OnIconAvailable_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_os_Message_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The Message is wrapped through the Android binding's Message class; the underlying
			// local reference still belongs to the JNI call.
			global::Android.OS.Message p2 = global::Java.Lang.Object.GetObject<global::Android.OS.Message> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnIconAvailable (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onIconAvailable, filled on the first managed call.
		/// </summary>
		static IntPtr id_onIconAvailable_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_os_Message_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='onIconAvailable' and count(parameter)=3 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.os.Message']]"
		[Register ("onIconAvailable", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;Landroid/os/Message;)V", "GetOnIconAvailable_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_os_Message_Handler")]
		public virtual unsafe void OnIconAvailable (global::Org.Xwalk.Core.XWalkView p0, string p1, global::Android.OS.Message p2)
		{
			if (id_onIconAvailable_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_os_Message_ == IntPtr.Zero)
				id_onIconAvailable_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_os_Message_ = JNIEnv.GetMethodID (class_ref, "onIconAvailable", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;Landroid/os/Message;)V");
			// Only p1 needs a new Java local reference; p0 and p2 are passed by the handles they
			// already have.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onIconAvailable_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_os_Message_, new JValue (p0), new JValue (native_p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onIconAvailable", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;Landroid/os/Message;)V"), new JValue (p0), new JValue (native_p1), new JValue (p2));
			// Releases the one local reference created above, after whichever call path ran.
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Delegate for the one-argument onJavascriptCloseWindow callback.
		/// </summary>
		static Delegate cb_onJavascriptCloseWindow_Lorg_xwalk_core_XWalkView_;
#pragma warning disable 0169
		/// <summary>
		/// The Action has just JNIEnv, this and the view reference, matching the
		/// (Lorg/xwalk/core/XWalkView;)V signature.
		/// </summary>
		static Delegate GetOnJavascriptCloseWindow_Lorg_xwalk_core_XWalkView_Handler ()
		{
			if (cb_onJavascriptCloseWindow_Lorg_xwalk_core_XWalkView_ == null)
				cb_onJavascriptCloseWindow_Lorg_xwalk_core_XWalkView_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnJavascriptCloseWindow_Lorg_xwalk_core_XWalkView_);
			return cb_onJavascriptCloseWindow_Lorg_xwalk_core_XWalkView_;
		}

		/// <summary>
		/// Java calls this with only the view, which is wrapped and passed to the virtual
		/// OnJavascriptCloseWindow.
		/// </summary>
		static void n_OnJavascriptCloseWindow_Lorg_xwalk_core_XWalkView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnJavascriptCloseWindow (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onJavascriptCloseWindow.
		/// </summary>
		static IntPtr id_onJavascriptCloseWindow_Lorg_xwalk_core_XWalkView_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='onJavascriptCloseWindow' and count(parameter)=1 and parameter[1][@type='org.xwalk.core.XWalkView']]"
		[Register ("onJavascriptCloseWindow", "(Lorg/xwalk/core/XWalkView;)V", "GetOnJavascriptCloseWindow_Lorg_xwalk_core_XWalkView_Handler")]
		public virtual unsafe void OnJavascriptCloseWindow (global::Org.Xwalk.Core.XWalkView p0)
		{
			if (id_onJavascriptCloseWindow_Lorg_xwalk_core_XWalkView_ == IntPtr.Zero)
				id_onJavascriptCloseWindow_Lorg_xwalk_core_XWalkView_ = JNIEnv.GetMethodID (class_ref, "onJavascriptCloseWindow", "(Lorg/xwalk/core/XWalkView;)V");
			// A single handle argument, so there are no conversions or cleanup around the call.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onJavascriptCloseWindow_Lorg_xwalk_core_XWalkView_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onJavascriptCloseWindow", "(Lorg/xwalk/core/XWalkView;)V"), new JValue (p0));
		}

		/// <summary>
		/// Delegate for onJavascriptModalDialog, the callback in this class with the most
		/// arguments.
		/// </summary>
		static Delegate cb_onJavascriptModalDialog_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_JavascriptMessageType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_xwalk_core_XWalkJavascriptResult_;
#pragma warning disable 0169
		/// <summary>
		/// The Func has eight IntPtr parameters (JNIEnv, this and six object references) and a bool
		/// result, matching the six-argument Java signature.
		/// </summary>
		static Delegate GetOnJavascriptModalDialog_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_JavascriptMessageType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_xwalk_core_XWalkJavascriptResult_Handler ()
		{
			if (cb_onJavascriptModalDialog_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_JavascriptMessageType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_xwalk_core_XWalkJavascriptResult_ == null)
				cb_onJavascriptModalDialog_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_JavascriptMessageType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_xwalk_core_XWalkJavascriptResult_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnJavascriptModalDialog_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_JavascriptMessageType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_xwalk_core_XWalkJavascriptResult_);
			return cb_onJavascriptModalDialog_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_JavascriptMessageType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_xwalk_core_XWalkJavascriptResult_;
		}

		/// <summary>
		/// Entry for onJavascriptModalDialog: wraps the view, the JavascriptMessageType constant,
		/// the three strings and the result object, then returns the override's boolean to Java.
		/// </summary>
		static bool n_OnJavascriptModalDialog_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_JavascriptMessageType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_xwalk_core_XWalkJavascriptResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5)
		{
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The dialog kind arrives as a Java enum constant and is wrapped as the
			// JavascriptMessageType class defined below.
			global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType p1 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			// The Java XWalkJavascriptResult is wrapped through the IXWalkJavascriptResult
			// interface, again without taking ownership.
			global::Org.Xwalk.Core.IXWalkJavascriptResult p5 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.IXWalkJavascriptResult> (native_p5, JniHandleOwnership.DoNotTransfer);
			return __this.OnJavascriptModalDialog (p0, p1, p2, p3, p4, p5);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onJavascriptModalDialog.
		/// </summary>
		static IntPtr id_onJavascriptModalDialog_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_JavascriptMessageType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_xwalk_core_XWalkJavascriptResult_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='onJavascriptModalDialog' and count(parameter)=6 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='org.xwalk.core.XWalkUIClient.JavascriptMessageType'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='org.xwalk.core.XWalkJavascriptResult']]"
		[Register ("onJavascriptModalDialog", "(Lorg/xwalk/core/XWalkView;Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lorg/xwalk/core/XWalkJavascriptResult;)Z", "GetOnJavascriptModalDialog_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_JavascriptMessageType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_xwalk_core_XWalkJavascriptResult_Handler")]
		public virtual unsafe bool OnJavascriptModalDialog (global::Org.Xwalk.Core.XWalkView p0, global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType p1, string p2, string p3, string p4, global::Org.Xwalk.Core.IXWalkJavascriptResult p5)
		{
			if (id_onJavascriptModalDialog_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_JavascriptMessageType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_xwalk_core_XWalkJavascriptResult_ == IntPtr.Zero)
				id_onJavascriptModalDialog_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_JavascriptMessageType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_xwalk_core_XWalkJavascriptResult_ = JNIEnv.GetMethodID (class_ref, "onJavascriptModalDialog", "(Lorg/xwalk/core/XWalkView;Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lorg/xwalk/core/XWalkJavascriptResult;)Z");
			// Three strings mean three local references, all created before the call and all
			// deleted after it.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			bool __ret;
			// Virtual call for the exact type, nonvirtual through ThresholdClass for subclasses;
			// the six JValue arguments must stay in the Java signature's order.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_onJavascriptModalDialog_Lorg_xwalk_core_XWalkView_Lorg_xwalk_core_XWalkUIClient_JavascriptMessageType_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_xwalk_core_XWalkJavascriptResult_, new JValue (p0), new JValue (p1), new JValue (native_p2), new JValue (native_p3), new JValue (native_p4), new JValue (p5));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onJavascriptModalDialog", "(Lorg/xwalk/core/XWalkView;Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lorg/xwalk/core/XWalkJavascriptResult;)Z"), new JValue (p0), new JValue (p1), new JValue (native_p2), new JValue (native_p3), new JValue (native_p4), new JValue (p5));
			// Each of the three local references is released separately, once the Java result has
			// been read.
			JNIEnv.DeleteLocalRef (native_p2);
			JNIEnv.DeleteLocalRef (native_p3);
			JNIEnv.DeleteLocalRef (native_p4);
			return __ret;
		}

		/// <summary>
		/// Delegate for onPageLoadStarted, made on first use by the handler method below.
		/// </summary>
		static Delegate cb_onPageLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The Action takes JNIEnv, this, the view and one string reference.
		/// </summary>
		static Delegate GetOnPageLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Handler ()
		{
			if (cb_onPageLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ == null)
				cb_onPageLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnPageLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_);
			return cb_onPageLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry for onPageLoadStarted: wraps the view, copies the string and calls the virtual
		/// method; nothing is returned to Java.
		/// </summary>
		static void n_OnPageLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnPageLoadStarted (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onPageLoadStarted.
		/// </summary>
		static IntPtr id_onPageLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='onPageLoadStarted' and count(parameter)=2 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='java.lang.String']]"
		[Register ("onPageLoadStarted", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V", "GetOnPageLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Handler")]
		public virtual unsafe void OnPageLoadStarted (global::Org.Xwalk.Core.XWalkView p0, string p1)
		{
			if (id_onPageLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ == IntPtr.Zero)
				id_onPageLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onPageLoadStarted", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V");
			// The single string argument becomes a local reference and is released after the call.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Same dispatch choice as the other callbacks: virtual for the exact type, nonvirtual
			// for subclasses.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onPageLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onPageLoadStarted", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V"), new JValue (p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Delegate for onPageLoadStopped.
		/// </summary>
		static Delegate cb_onPageLoadStopped_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Lorg_xwalk_core_XWalkUIClient_LoadStatus_;
#pragma warning disable 0169
		/// <summary>
		/// The Action takes JNIEnv, this, the view, a string and the LoadStatus reference.
		/// </summary>
		static Delegate GetOnPageLoadStopped_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Lorg_xwalk_core_XWalkUIClient_LoadStatus_Handler ()
		{
			if (cb_onPageLoadStopped_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Lorg_xwalk_core_XWalkUIClient_LoadStatus_ == null)
				cb_onPageLoadStopped_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Lorg_xwalk_core_XWalkUIClient_LoadStatus_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnPageLoadStopped_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Lorg_xwalk_core_XWalkUIClient_LoadStatus_);
			return cb_onPageLoadStopped_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Lorg_xwalk_core_XWalkUIClient_LoadStatus_;
		}

		/// <summary>
		/// Entry for onPageLoadStopped: it takes the same view and string as onPageLoadStarted plus
		/// a LoadStatus constant, which is wrapped as the LoadStatus class defined at the end.
		/// </summary>
		static void n_OnPageLoadStopped_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Lorg_xwalk_core_XWalkUIClient_LoadStatus_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkUIClient.LoadStatus p2 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.LoadStatus> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnPageLoadStopped (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onPageLoadStopped.
		/// </summary>
		static IntPtr id_onPageLoadStopped_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Lorg_xwalk_core_XWalkUIClient_LoadStatus_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='onPageLoadStopped' and count(parameter)=3 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='org.xwalk.core.XWalkUIClient.LoadStatus']]"
		[Register ("onPageLoadStopped", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;Lorg/xwalk/core/XWalkUIClient$LoadStatus;)V", "GetOnPageLoadStopped_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Lorg_xwalk_core_XWalkUIClient_LoadStatus_Handler")]
		public virtual unsafe void OnPageLoadStopped (global::Org.Xwalk.Core.XWalkView p0, string p1, global::Org.Xwalk.Core.XWalkUIClient.LoadStatus p2)
		{
			if (id_onPageLoadStopped_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Lorg_xwalk_core_XWalkUIClient_LoadStatus_ == IntPtr.Zero)
				id_onPageLoadStopped_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Lorg_xwalk_core_XWalkUIClient_LoadStatus_ = JNIEnv.GetMethodID (class_ref, "onPageLoadStopped", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;Lorg/xwalk/core/XWalkUIClient$LoadStatus;)V");
			// Only the string needs a local reference; the view and LoadStatus go by their
			// handles.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onPageLoadStopped_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Lorg_xwalk_core_XWalkUIClient_LoadStatus_, new JValue (p0), new JValue (native_p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onPageLoadStopped", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;Lorg/xwalk/core/XWalkUIClient$LoadStatus;)V"), new JValue (p0), new JValue (native_p1), new JValue (p2));
			// Frees the string's local reference once the void call returns.
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Delegate for onReceivedIcon.
		/// </summary>
		static Delegate cb_onReceivedIcon_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		/// <summary>
		/// The Action takes JNIEnv, this, the view, a string and the Bitmap reference.
		/// </summary>
		static Delegate GetOnReceivedIcon_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_onReceivedIcon_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_graphics_Bitmap_ == null)
				cb_onReceivedIcon_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnReceivedIcon_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_graphics_Bitmap_);
			return cb_onReceivedIcon_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Entry for onReceivedIcon: the view, the string and the android.graphics.Bitmap are
		/// wrapped or copied, and then the virtual method runs.
		/// </summary>
		static void n_OnReceivedIcon_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The Bitmap is wrapped through the Android Bitmap binding without ownership.
			global::Android.Graphics.Bitmap p2 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnReceivedIcon (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onReceivedIcon.
		/// </summary>
		static IntPtr id_onReceivedIcon_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_graphics_Bitmap_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='onReceivedIcon' and count(parameter)=3 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.graphics.Bitmap']]"
		[Register ("onReceivedIcon", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;Landroid/graphics/Bitmap;)V", "GetOnReceivedIcon_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_graphics_Bitmap_Handler")]
		public virtual unsafe void OnReceivedIcon (global::Org.Xwalk.Core.XWalkView p0, string p1, global::Android.Graphics.Bitmap p2)
		{
			if (id_onReceivedIcon_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_onReceivedIcon_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "onReceivedIcon", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;Landroid/graphics/Bitmap;)V");
			// The string argument gets a local reference; the Bitmap is passed by its existing
			// handle.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onReceivedIcon_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Landroid_graphics_Bitmap_, new JValue (p0), new JValue (native_p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onReceivedIcon", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;Landroid/graphics/Bitmap;)V"), new JValue (p0), new JValue (native_p1), new JValue (p2));
			// Releases the string's local reference after the call.
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Delegate for onReceivedTitle.
		/// </summary>
		static Delegate cb_onReceivedTitle_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnReceivedTitle_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Handler ()
		{
			if (cb_onReceivedTitle_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ == null)
				cb_onReceivedTitle_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnReceivedTitle_Lorg_xwalk_core_XWalkView_Ljava_lang_String_);
			return cb_onReceivedTitle_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry for onReceivedTitle: wraps the view, copies the string and passes both to the
		/// virtual method.
		/// </summary>
		static void n_OnReceivedTitle_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnReceivedTitle (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onReceivedTitle.
		/// </summary>
		static IntPtr id_onReceivedTitle_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='onReceivedTitle' and count(parameter)=2 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='java.lang.String']]"
		[Register ("onReceivedTitle", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V", "GetOnReceivedTitle_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Handler")]
		public virtual unsafe void OnReceivedTitle (global::Org.Xwalk.Core.XWalkView p0, string p1)
		{
			if (id_onReceivedTitle_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ == IntPtr.Zero)
				id_onReceivedTitle_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onReceivedTitle", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V");
			// One local reference for the string, deleted after the call returns.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onReceivedTitle_Lorg_xwalk_core_XWalkView_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onReceivedTitle", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V"), new JValue (p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Delegate for onRequestFocus, which carries only the view.
		/// </summary>
		static Delegate cb_onRequestFocus_Lorg_xwalk_core_XWalkView_;
#pragma warning disable 0169
		static Delegate GetOnRequestFocus_Lorg_xwalk_core_XWalkView_Handler ()
		{
			if (cb_onRequestFocus_Lorg_xwalk_core_XWalkView_ == null)
				cb_onRequestFocus_Lorg_xwalk_core_XWalkView_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRequestFocus_Lorg_xwalk_core_XWalkView_);
			return cb_onRequestFocus_Lorg_xwalk_core_XWalkView_;
		}

		/// <summary>
		/// Entry for onRequestFocus: wraps the view and hands it to the virtual method.
		/// </summary>
		static void n_OnRequestFocus_Lorg_xwalk_core_XWalkView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnRequestFocus (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onRequestFocus.
		/// </summary>
		static IntPtr id_onRequestFocus_Lorg_xwalk_core_XWalkView_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='onRequestFocus' and count(parameter)=1 and parameter[1][@type='org.xwalk.core.XWalkView']]"
		[Register ("onRequestFocus", "(Lorg/xwalk/core/XWalkView;)V", "GetOnRequestFocus_Lorg_xwalk_core_XWalkView_Handler")]
		public virtual unsafe void OnRequestFocus (global::Org.Xwalk.Core.XWalkView p0)
		{
			if (id_onRequestFocus_Lorg_xwalk_core_XWalkView_ == IntPtr.Zero)
				id_onRequestFocus_Lorg_xwalk_core_XWalkView_ = JNIEnv.GetMethodID (class_ref, "onRequestFocus", "(Lorg/xwalk/core/XWalkView;)V");
			// A single handle argument, so there is no cleanup; subclasses take the nonvirtual
			// path as elsewhere.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onRequestFocus_Lorg_xwalk_core_XWalkView_, new JValue (p0));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onRequestFocus", "(Lorg/xwalk/core/XWalkView;)V"), new JValue (p0));
		}

		/// <summary>
		/// Delegate for onScaleChanged, whose two float arguments pass through JNI by value.
		/// </summary>
		static Delegate cb_onScaleChanged_Lorg_xwalk_core_XWalkView_FF;
#pragma warning disable 0169
		/// <summary>
		/// The Action takes JNIEnv, this, the view reference and two floats, matching the FF in the
		/// Java signature.
		/// </summary>
		static Delegate GetOnScaleChanged_Lorg_xwalk_core_XWalkView_FFHandler ()
		{
			if (cb_onScaleChanged_Lorg_xwalk_core_XWalkView_FF == null)
				cb_onScaleChanged_Lorg_xwalk_core_XWalkView_FF = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, float, float>) n_OnScaleChanged_Lorg_xwalk_core_XWalkView_FF);
			return cb_onScaleChanged_Lorg_xwalk_core_XWalkView_FF;
		}

		/// <summary>
		/// Entry for onScaleChanged: p1 and p2 arrive as Java floats, received directly as C#
		/// float, so only the view needs wrapping.
		/// </summary>
		static void n_OnScaleChanged_Lorg_xwalk_core_XWalkView_FF (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1, float p2)
		{
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnScaleChanged (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onScaleChanged.
		/// </summary>
		static IntPtr id_onScaleChanged_Lorg_xwalk_core_XWalkView_FF;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='onScaleChanged' and count(parameter)=3 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='float'] and parameter[3][@type='float']]"
		[Register ("onScaleChanged", "(Lorg/xwalk/core/XWalkView;FF)V", "GetOnScaleChanged_Lorg_xwalk_core_XWalkView_FFHandler")]
		public virtual unsafe void OnScaleChanged (global::Org.Xwalk.Core.XWalkView p0, float p1, float p2)
		{
			if (id_onScaleChanged_Lorg_xwalk_core_XWalkView_FF == IntPtr.Zero)
				id_onScaleChanged_Lorg_xwalk_core_XWalkView_FF = JNIEnv.GetMethodID (class_ref, "onScaleChanged", "(Lorg/xwalk/core/XWalkView;FF)V");
			// Both floats go straight into JValue; their order must match
			// (Lorg/xwalk/core/XWalkView;FF)V, since swapping them would swap what Java receives.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onScaleChanged_Lorg_xwalk_core_XWalkView_FF, new JValue (p0), new JValue (p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onScaleChanged", "(Lorg/xwalk/core/XWalkView;FF)V"), new JValue (p0), new JValue (p1), new JValue (p2));
		}

		/// <summary>
		/// Delegate for onUnhandledKeyEvent.
		/// </summary>
		static Delegate cb_onUnhandledKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_;
#pragma warning disable 0169
		static Delegate GetOnUnhandledKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_Handler ()
		{
			if (cb_onUnhandledKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_ == null)
				cb_onUnhandledKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnUnhandledKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_);
			return cb_onUnhandledKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_;
		}

		/// <summary>
		/// Entry for onUnhandledKeyEvent: the view and the Android KeyEvent are wrapped and passed
		/// on, and nothing is returned to Java.
		/// </summary>
		static void n_OnUnhandledKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.KeyEvent p1 = global::Java.Lang.Object.GetObject<global::Android.Views.KeyEvent> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnUnhandledKeyEvent (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onUnhandledKeyEvent.
		/// </summary>
		static IntPtr id_onUnhandledKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='onUnhandledKeyEvent' and count(parameter)=2 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='android.view.KeyEvent']]"
		[Register ("onUnhandledKeyEvent", "(Lorg/xwalk/core/XWalkView;Landroid/view/KeyEvent;)V", "GetOnUnhandledKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_Handler")]
		public virtual unsafe void OnUnhandledKeyEvent (global::Org.Xwalk.Core.XWalkView p0, global::Android.Views.KeyEvent p1)
		{
			if (id_onUnhandledKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_ == IntPtr.Zero)
				id_onUnhandledKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_ = JNIEnv.GetMethodID (class_ref, "onUnhandledKeyEvent", "(Lorg/xwalk/core/XWalkView;Landroid/view/KeyEvent;)V");
			// Both arguments are existing handles, so the call needs no conversion or cleanup.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onUnhandledKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onUnhandledKeyEvent", "(Lorg/xwalk/core/XWalkView;Landroid/view/KeyEvent;)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Delegate for openFileChooser.
		/// </summary>
		static Delegate cb_openFileChooser_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The Action takes JNIEnv, this, the view, the ValueCallback and two string references.
		/// </summary>
		static Delegate GetOpenFileChooser_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_openFileChooser_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_openFileChooser_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OpenFileChooser_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Ljava_lang_String_Ljava_lang_String_);
			return cb_openFileChooser_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry for openFileChooser: wraps the view and the IValueCallback, copies the two
		/// strings, then calls the virtual OpenFileChooser; as a void callback, nothing returns to
		/// Java from here.
		/// </summary>
		static void n_OpenFileChooser_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Webkit.IValueCallback p1 = global::Java.Lang.Object.GetObject<global::Android.Webkit.IValueCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.OpenFileChooser (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for openFileChooser.
		/// </summary>
		static IntPtr id_openFileChooser_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='openFileChooser' and count(parameter)=4 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='android.webkit.ValueCallback'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register ("openFileChooser", "(Lorg/xwalk/core/XWalkView;Landroid/webkit/ValueCallback;Ljava/lang/String;Ljava/lang/String;)V", "GetOpenFileChooser_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OpenFileChooser (global::Org.Xwalk.Core.XWalkView p0, global::Android.Webkit.IValueCallback p1, string p2, string p3)
		{
			if (id_openFileChooser_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_openFileChooser_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "openFileChooser", "(Lorg/xwalk/core/XWalkView;Landroid/webkit/ValueCallback;Ljava/lang/String;Ljava/lang/String;)V");
			// The two strings become local references for the call; the view and the callback go
			// by their handles.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_openFileChooser_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Ljava_lang_String_Ljava_lang_String_, new JValue (p0), new JValue (p1), new JValue (native_p2), new JValue (native_p3));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "openFileChooser", "(Lorg/xwalk/core/XWalkView;Landroid/webkit/ValueCallback;Ljava/lang/String;Ljava/lang/String;)V"), new JValue (p0), new JValue (p1), new JValue (native_p2), new JValue (native_p3));
			// Both local references are released after the call, whichever dispatch path ran.
			JNIEnv.DeleteLocalRef (native_p2);
			JNIEnv.DeleteLocalRef (native_p3);
		}

		/// <summary>
		/// Delegate for shouldOverrideKeyEvent.
		/// </summary>
		static Delegate cb_shouldOverrideKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_;
#pragma warning disable 0169
		/// <summary>
		/// The Func takes JNIEnv, this, the view and the KeyEvent reference and returns bool,
		/// matching the Z return.
		/// </summary>
		static Delegate GetShouldOverrideKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_Handler ()
		{
			if (cb_shouldOverrideKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_ == null)
				cb_shouldOverrideKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_ShouldOverrideKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_);
			return cb_shouldOverrideKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_;
		}

		/// <summary>
		/// Entry for shouldOverrideKeyEvent: the override's boolean is the value Java receives, so
		/// the Java base's answer applies only when the override calls through to the base method.
		/// </summary>
		static bool n_ShouldOverrideKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			XWalkUIClient __this = global::Java.Lang.Object.GetObject<XWalkUIClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.KeyEvent p1 = global::Java.Lang.Object.GetObject<global::Android.Views.KeyEvent> (native_p1, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldOverrideKeyEvent (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for shouldOverrideKeyEvent.
		/// </summary>
		static IntPtr id_shouldOverrideKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient']/method[@name='shouldOverrideKeyEvent' and count(parameter)=2 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='android.view.KeyEvent']]"
		[Register ("shouldOverrideKeyEvent", "(Lorg/xwalk/core/XWalkView;Landroid/view/KeyEvent;)Z", "GetShouldOverrideKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_Handler")]
		public virtual unsafe bool ShouldOverrideKeyEvent (global::Org.Xwalk.Core.XWalkView p0, global::Android.Views.KeyEvent p1)
		{
			if (id_shouldOverrideKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_ == IntPtr.Zero)
				id_shouldOverrideKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_ = JNIEnv.GetMethodID (class_ref, "shouldOverrideKeyEvent", "(Lorg/xwalk/core/XWalkView;Landroid/view/KeyEvent;)Z");
			bool __ret;
			// Virtual call for the exact type; a subclass calling base reaches the Java
			// implementation nonvirtually and gets its boolean back.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_shouldOverrideKeyEvent_Lorg_xwalk_core_XWalkView_Landroid_view_KeyEvent_, new JValue (p0), new JValue (p1));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "shouldOverrideKeyEvent", "(Lorg/xwalk/core/XWalkView;Landroid/view/KeyEvent;)Z"), new JValue (p0), new JValue (p1));
			return __ret;
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.ConsoleMessageType']"
		[Register ("org/xwalk/core/XWalkUIClient$ConsoleMessageType", DoNotGenerateAcw=true)]
		public sealed class ConsoleMessageType : global::Java.Lang.Enum {
			/// <summary>
			/// Separate class-handle cache for the nested Java enum; each nested class has its own
			/// field (a nested class does not inherit the outer one's), so the handles never mix.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolved by the nested class's binary name with the dollar sign, which is how JNI
			/// names inner classes.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/xwalk/core/XWalkUIClient$ConsoleMessageType", ref java_class_handle);
				}
			}

			/// <summary>
			/// Threshold members required by the Java.Lang.Object base; because this class is
			/// sealed, GetType() always equals ThresholdType here.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ConsoleMessageType); }
			}

			/// <summary>
			/// Only the runtime wraps existing Java enum constants with this internal constructor;
			/// callers get instances from ValueOf, Values or the static properties.
			/// </summary>
			internal ConsoleMessageType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached ID of the static valueOf method; each nested enum class keeps its own copy.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;

			// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.ConsoleMessageType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;", "")]
			public static unsafe global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType ValueOf (string p0)
			{
				// Static method IDs come from GetStaticMethodID and are cached just like the
				// instance method IDs above.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;");
				// The name goes to Java as a new string; Java's valueOf throws
				// IllegalArgumentException when no constant has that exact name, case included.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// The returned local reference is handed to the wrapper with TransferLocalRef, so
				// the wrapper owns it and the result needs no separate delete.
				global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType __ret = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// Only the argument string's local reference is deleted here.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Cached ID of the static values method.
			/// </summary>
			static IntPtr id_values;

			// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.ConsoleMessageType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;", "")]
			public static unsafe new global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;");
				// values() returns a new Java array in the order the enum declares its constants;
				// GetArray turns it into a managed array of ConsoleMessageType wrappers and takes
				// over the array's local reference.
				return (global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType));
			}

			/// <summary>
			/// Field ID of the DEBUG constant, cached by whichever accessor runs first.
			/// </summary>
			static IntPtr DEBUG_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.ConsoleMessageType']/field[@name='DEBUG']"
			[Register ("DEBUG")]
			public static global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType Debug {
				// Reads the static field on every access; the returned local reference becomes
				// owned by the wrapper that GetObject hands back.
				get {
					if (DEBUG_jfieldId == IntPtr.Zero)
						DEBUG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEBUG", "Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DEBUG_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes through JNI: the value's handle becomes a new local reference for
				// SetStaticField and is freed right afterwards.
				set {
					if (DEBUG_jfieldId == IntPtr.Zero)
						DEBUG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEBUG", "Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, DEBUG_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Field ID of the ERROR constant, shared by its getter and setter.
			/// </summary>
			static IntPtr ERROR_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.ConsoleMessageType']/field[@name='ERROR']"
			[Register ("ERROR")]
			public static global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType Error {
				// Same read pattern as Debug, for ERROR.
				get {
					if (ERROR_jfieldId == IntPtr.Zero)
						ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR", "Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ERROR_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Same write pattern as Debug: a temporary local reference, set, then delete.
				set {
					if (ERROR_jfieldId == IntPtr.Zero)
						ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR", "Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, ERROR_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Field ID of the INFO constant.
			/// </summary>
			static IntPtr INFO_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.ConsoleMessageType']/field[@name='INFO']"
			[Register ("INFO")]
			public static global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType Info {
				// Fetches INFO from Java each time rather than caching the wrapper.
				get {
					if (INFO_jfieldId == IntPtr.Zero)
						INFO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INFO", "Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, INFO_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes INFO through a temporary local reference.
				set {
					if (INFO_jfieldId == IntPtr.Zero)
						INFO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "INFO", "Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, INFO_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Field ID of the LOG constant.
			/// </summary>
			static IntPtr LOG_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.ConsoleMessageType']/field[@name='LOG']"
			[Register ("LOG")]
			public static global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType Log {
				// Fetches LOG from Java on each access.
				get {
					if (LOG_jfieldId == IntPtr.Zero)
						LOG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOG", "Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LOG_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes LOG through a temporary local reference that is deleted after
				// SetStaticField.
				set {
					if (LOG_jfieldId == IntPtr.Zero)
						LOG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LOG", "Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, LOG_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Field ID of the WARNING constant.
			/// </summary>
			static IntPtr WARNING_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.ConsoleMessageType']/field[@name='WARNING']"
			[Register ("WARNING")]
			public static global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType Warning {
				// Fetches WARNING from Java on each access.
				get {
					if (WARNING_jfieldId == IntPtr.Zero)
						WARNING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WARNING", "Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, WARNING_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.ConsoleMessageType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes WARNING through a temporary local reference.
				set {
					if (WARNING_jfieldId == IntPtr.Zero)
						WARNING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WARNING", "Lorg/xwalk/core/XWalkUIClient$ConsoleMessageType;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, WARNING_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.InitiateBy']"
		[Register ("org/xwalk/core/XWalkUIClient$InitiateBy", DoNotGenerateAcw=true)]
		public sealed class InitiateBy : global::Java.Lang.Enum {
			/// <summary>
			/// Class-handle cache for the nested InitiateBy enum, kept apart from the other
			/// classes' caches.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolved by the binary name org/xwalk/core/XWalkUIClient$InitiateBy; this is the
			/// type of the second argument of onCreateWindowRequested.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/xwalk/core/XWalkUIClient$InitiateBy", ref java_class_handle);
				}
			}

			/// <summary>
			/// Threshold members for the base class; since InitiateBy is sealed, the nonvirtual
			/// branch of the base class's methods never applies.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (InitiateBy); }
			}

			/// <summary>
			/// Internal, so InitiateBy instances come only from Java through ValueOf, Values, the
			/// static properties or the onCreateWindowRequested entry point.
			/// </summary>
			internal InitiateBy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached ID of InitiateBy.valueOf.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;

			// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.InitiateBy']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lorg/xwalk/core/XWalkUIClient$InitiateBy;", "")]
			public static unsafe global::Org.Xwalk.Core.XWalkUIClient.InitiateBy ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lorg/xwalk/core/XWalkUIClient$InitiateBy;");
				// The name becomes a Java string; an unknown name makes Java's valueOf throw
				// instead of returning null.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// TransferLocalRef gives the returned constant's local reference to the new
				// wrapper.
				global::Org.Xwalk.Core.XWalkUIClient.InitiateBy __ret = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.InitiateBy> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Cached ID of InitiateBy.values.
			/// </summary>
			static IntPtr id_values;

			// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.InitiateBy']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lorg/xwalk/core/XWalkUIClient$InitiateBy;", "")]
			public static unsafe new global::Org.Xwalk.Core.XWalkUIClient.InitiateBy[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lorg/xwalk/core/XWalkUIClient$InitiateBy;");
				// The constants come back as a managed array in Java declaration order; GetArray
				// takes ownership of the array reference.
				return (global::Org.Xwalk.Core.XWalkUIClient.InitiateBy[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Xwalk.Core.XWalkUIClient.InitiateBy));
			}

			/// <summary>
			/// Field ID of BY_JAVASCRIPT, shared by both accessors.
			/// </summary>
			static IntPtr BY_JAVASCRIPT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.InitiateBy']/field[@name='BY_JAVASCRIPT']"
			[Register ("BY_JAVASCRIPT")]
			public static global::Org.Xwalk.Core.XWalkUIClient.InitiateBy ByJavascript {
				// Reads BY_JAVASCRIPT from Java on each access and wraps the result with
				// ownership.
				get {
					if (BY_JAVASCRIPT_jfieldId == IntPtr.Zero)
						BY_JAVASCRIPT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BY_JAVASCRIPT", "Lorg/xwalk/core/XWalkUIClient$InitiateBy;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BY_JAVASCRIPT_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.InitiateBy> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes BY_JAVASCRIPT through a temporary local reference.
				set {
					if (BY_JAVASCRIPT_jfieldId == IntPtr.Zero)
						BY_JAVASCRIPT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BY_JAVASCRIPT", "Lorg/xwalk/core/XWalkUIClient$InitiateBy;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, BY_JAVASCRIPT_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Field ID of BY_USER_GESTURE.
			/// </summary>
			static IntPtr BY_USER_GESTURE_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.InitiateBy']/field[@name='BY_USER_GESTURE']"
			[Register ("BY_USER_GESTURE")]
			public static global::Org.Xwalk.Core.XWalkUIClient.InitiateBy ByUserGesture {
				// Reads BY_USER_GESTURE on each access, in the same way as ByJavascript.
				get {
					if (BY_USER_GESTURE_jfieldId == IntPtr.Zero)
						BY_USER_GESTURE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BY_USER_GESTURE", "Lorg/xwalk/core/XWalkUIClient$InitiateBy;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BY_USER_GESTURE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.InitiateBy> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes BY_USER_GESTURE through a temporary local reference.
				set {
					if (BY_USER_GESTURE_jfieldId == IntPtr.Zero)
						BY_USER_GESTURE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BY_USER_GESTURE", "Lorg/xwalk/core/XWalkUIClient$InitiateBy;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, BY_USER_GESTURE_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.JavascriptMessageType']"
		[Register ("org/xwalk/core/XWalkUIClient$JavascriptMessageType", DoNotGenerateAcw=true)]
		public sealed class JavascriptMessageType : global::Java.Lang.Enum {
			/// <summary>
			/// Class-handle cache for the nested JavascriptMessageType enum.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolved by its binary name; onJavascriptModalDialog's second argument is of this
			/// class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/xwalk/core/XWalkUIClient$JavascriptMessageType", ref java_class_handle);
				}
			}

			/// <summary>
			/// Threshold members for the base class; since the class is sealed, GetType() always
			/// matches.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (JavascriptMessageType); }
			}

			/// <summary>
			/// Internal constructor, used only when the runtime wraps a Java constant.
			/// </summary>
			internal JavascriptMessageType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached ID of JavascriptMessageType.valueOf.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;

			// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.JavascriptMessageType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;", "")]
			public static unsafe global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;");
				// The name goes to Java as a new local string; Java throws for names that match no
				// constant.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// The result's local reference is given to the wrapper through TransferLocalRef.
				global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType __ret = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Cached ID of JavascriptMessageType.values.
			/// </summary>
			static IntPtr id_values;

			// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.JavascriptMessageType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;", "")]
			public static unsafe new global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;");
				// Returns all four constants in Java declaration order as managed wrappers.
				return (global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType));
			}

			/// <summary>
			/// Field ID of JAVASCRIPT_ALERT.
			/// </summary>
			static IntPtr JAVASCRIPT_ALERT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.JavascriptMessageType']/field[@name='JAVASCRIPT_ALERT']"
			[Register ("JAVASCRIPT_ALERT")]
			public static global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType JavascriptAlert {
				// Reads JAVASCRIPT_ALERT on every access.
				get {
					if (JAVASCRIPT_ALERT_jfieldId == IntPtr.Zero)
						JAVASCRIPT_ALERT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JAVASCRIPT_ALERT", "Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, JAVASCRIPT_ALERT_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes JAVASCRIPT_ALERT through a temporary local reference.
				set {
					if (JAVASCRIPT_ALERT_jfieldId == IntPtr.Zero)
						JAVASCRIPT_ALERT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JAVASCRIPT_ALERT", "Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, JAVASCRIPT_ALERT_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Field ID of JAVASCRIPT_BEFOREUNLOAD.
			/// </summary>
			static IntPtr JAVASCRIPT_BEFOREUNLOAD_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.JavascriptMessageType']/field[@name='JAVASCRIPT_BEFOREUNLOAD']"
			[Register ("JAVASCRIPT_BEFOREUNLOAD")]
			public static global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType JavascriptBeforeunload {
				// Reads JAVASCRIPT_BEFOREUNLOAD on every access.
				get {
					if (JAVASCRIPT_BEFOREUNLOAD_jfieldId == IntPtr.Zero)
						JAVASCRIPT_BEFOREUNLOAD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JAVASCRIPT_BEFOREUNLOAD", "Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, JAVASCRIPT_BEFOREUNLOAD_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes JAVASCRIPT_BEFOREUNLOAD through a temporary local reference.
				set {
					if (JAVASCRIPT_BEFOREUNLOAD_jfieldId == IntPtr.Zero)
						JAVASCRIPT_BEFOREUNLOAD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JAVASCRIPT_BEFOREUNLOAD", "Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, JAVASCRIPT_BEFOREUNLOAD_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Field ID of JAVASCRIPT_CONFIRM.
			/// </summary>
			static IntPtr JAVASCRIPT_CONFIRM_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.JavascriptMessageType']/field[@name='JAVASCRIPT_CONFIRM']"
			[Register ("JAVASCRIPT_CONFIRM")]
			public static global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType JavascriptConfirm {
				// Reads JAVASCRIPT_CONFIRM on every access.
				get {
					if (JAVASCRIPT_CONFIRM_jfieldId == IntPtr.Zero)
						JAVASCRIPT_CONFIRM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JAVASCRIPT_CONFIRM", "Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, JAVASCRIPT_CONFIRM_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes JAVASCRIPT_CONFIRM through a temporary local reference.
				set {
					if (JAVASCRIPT_CONFIRM_jfieldId == IntPtr.Zero)
						JAVASCRIPT_CONFIRM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JAVASCRIPT_CONFIRM", "Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, JAVASCRIPT_CONFIRM_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Field ID of JAVASCRIPT_PROMPT.
			/// </summary>
			static IntPtr JAVASCRIPT_PROMPT_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.JavascriptMessageType']/field[@name='JAVASCRIPT_PROMPT']"
			[Register ("JAVASCRIPT_PROMPT")]
			public static global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType JavascriptPrompt {
				// Reads JAVASCRIPT_PROMPT on every access.
				get {
					if (JAVASCRIPT_PROMPT_jfieldId == IntPtr.Zero)
						JAVASCRIPT_PROMPT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JAVASCRIPT_PROMPT", "Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, JAVASCRIPT_PROMPT_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.JavascriptMessageType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes JAVASCRIPT_PROMPT through a temporary local reference.
				set {
					if (JAVASCRIPT_PROMPT_jfieldId == IntPtr.Zero)
						JAVASCRIPT_PROMPT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JAVASCRIPT_PROMPT", "Lorg/xwalk/core/XWalkUIClient$JavascriptMessageType;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, JAVASCRIPT_PROMPT_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.LoadStatus']"
		[Register ("org/xwalk/core/XWalkUIClient$LoadStatus", DoNotGenerateAcw=true)]
		public sealed class LoadStatus : global::Java.Lang.Enum {
			/// <summary>
			/// Class-handle cache for the nested LoadStatus enum, which onPageLoadStopped receives
			/// as its third argument.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolved by the binary name org/xwalk/core/XWalkUIClient$LoadStatus.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/xwalk/core/XWalkUIClient$LoadStatus", ref java_class_handle);
				}
			}

			/// <summary>
			/// Threshold members for the base class; the class is sealed, so they always match its
			/// own type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (LoadStatus); }
			}

			/// <summary>
			/// Internal constructor for wrapping existing Java LoadStatus constants.
			/// </summary>
			internal LoadStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached ID of LoadStatus.valueOf.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;

			// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.LoadStatus']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lorg/xwalk/core/XWalkUIClient$LoadStatus;", "")]
			public static unsafe global::Org.Xwalk.Core.XWalkUIClient.LoadStatus ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lorg/xwalk/core/XWalkUIClient$LoadStatus;");
				// The name goes to Java as a local string; a name that matches no constant makes
				// Java throw.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// The returned constant's local reference passes to the wrapper, so only the
				// argument string is deleted afterwards.
				global::Org.Xwalk.Core.XWalkUIClient.LoadStatus __ret = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.LoadStatus> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			/// <summary>
			/// Cached ID of LoadStatus.values.
			/// </summary>
			static IntPtr id_values;

			// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.LoadStatus']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lorg/xwalk/core/XWalkUIClient$LoadStatus;", "")]
			public static unsafe new global::Org.Xwalk.Core.XWalkUIClient.LoadStatus[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lorg/xwalk/core/XWalkUIClient$LoadStatus;");
				// Returns the three constants as managed wrappers in Java declaration order.
				return (global::Org.Xwalk.Core.XWalkUIClient.LoadStatus[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Org.Xwalk.Core.XWalkUIClient.LoadStatus));
			}

			/// <summary>
			/// Field ID of CANCELLED.
			/// </summary>
			static IntPtr CANCELLED_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.LoadStatus']/field[@name='CANCELLED']"
			[Register ("CANCELLED")]
			public static global::Org.Xwalk.Core.XWalkUIClient.LoadStatus Cancelled {
				// Reads CANCELLED on every access and wraps it with ownership of the local
				// reference.
				get {
					if (CANCELLED_jfieldId == IntPtr.Zero)
						CANCELLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CANCELLED", "Lorg/xwalk/core/XWalkUIClient$LoadStatus;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CANCELLED_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.LoadStatus> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes CANCELLED through a temporary local reference.
				set {
					if (CANCELLED_jfieldId == IntPtr.Zero)
						CANCELLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CANCELLED", "Lorg/xwalk/core/XWalkUIClient$LoadStatus;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, CANCELLED_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Field ID of FAILED.
			/// </summary>
			static IntPtr FAILED_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.LoadStatus']/field[@name='FAILED']"
			[Register ("FAILED")]
			public static global::Org.Xwalk.Core.XWalkUIClient.LoadStatus Failed {
				// Reads FAILED on every access.
				get {
					if (FAILED_jfieldId == IntPtr.Zero)
						FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FAILED", "Lorg/xwalk/core/XWalkUIClient$LoadStatus;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FAILED_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.LoadStatus> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes FAILED through a temporary local reference.
				set {
					if (FAILED_jfieldId == IntPtr.Zero)
						FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FAILED", "Lorg/xwalk/core/XWalkUIClient$LoadStatus;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, FAILED_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			/// <summary>
			/// Field ID of FINISHED.
			/// </summary>
			static IntPtr FINISHED_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkUIClient.LoadStatus']/field[@name='FINISHED']"
			[Register ("FINISHED")]
			public static global::Org.Xwalk.Core.XWalkUIClient.LoadStatus Finished {
				// Reads FINISHED on every access.
				get {
					if (FINISHED_jfieldId == IntPtr.Zero)
						FINISHED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FINISHED", "Lorg/xwalk/core/XWalkUIClient$LoadStatus;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FINISHED_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient.LoadStatus> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes FINISHED through a temporary local reference that is deleted once
				// SetStaticField returns.
				set {
					if (FINISHED_jfieldId == IntPtr.Zero)
						FINISHED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FINISHED", "Lorg/xwalk/core/XWalkUIClient$LoadStatus;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, FINISHED_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
	}
}
