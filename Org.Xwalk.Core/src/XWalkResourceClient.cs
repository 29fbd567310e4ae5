/*
 * Wraps a Java page-loading client class so managed code can both call its methods and override
 * them as callbacks. Calls go two ways. A managed call to a virtual method finds and caches a JNI
 * method ID, turns string arguments into local Java references, and calls into the Java object.
 * When Java calls an override, a static n_ trampoline, registered through the delegate its getter
 * caches, rebuilds managed wrappers and calls the virtual method. The ErrorXxx constants copy the
 * Java class's integer error codes, from ErrorOk at 0 down to ErrorTooManyRequests at -15, and are
 * the values OnReceivedLoadError can be compared against.
 */
using System;
using Android.Runtime;

namespace Org.Xwalk.Core
{
	/// <summary>
	/// Binds this managed type to the Java class named in the attribute. DoNotGenerateAcw=true
	/// stops a Java callable wrapper being made for this exact type, because the Java class already
	/// exists; managed subclasses still get their own wrapper. Each [Register] on a method below
	/// carries the Java name, the JNI signature and the name of the static getter that supplies the
	/// native callback delegate.
	/// </summary>
	[global::Android.Runtime.Register ("org/xwalk/core/XWalkResourceClient", DoNotGenerateAcw=true)]
	public class XWalkResourceClient : global::Java.Lang.Object {
		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-4']"
		[Register ("ERROR_AUTHENTICATION")]
		public const int ErrorAuthentication = -4;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-12']"
		[Register ("ERROR_BAD_URL")]
		public const int ErrorBadUrl = -12;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-6']"
		[Register ("ERROR_CONNECT")]
		public const int ErrorConnect = -6;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-11']"
		[Register ("ERROR_FAILED_SSL_HANDSHAKE")]
		public const int ErrorFailedSslHandshake = -11;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-13']"
		[Register ("ERROR_FILE")]
		public const int ErrorFile = -13;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-14']"
		[Register ("ERROR_FILE_NOT_FOUND")]
		public const int ErrorFileNotFound = -14;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-2']"
		[Register ("ERROR_HOST_LOOKUP")]
		public const int ErrorHostLookup = -2;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-7']"
		[Register ("ERROR_IO")]
		public const int ErrorIo = -7;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='0']"
		[Register ("ERROR_OK")]
		public const int ErrorOk = 0;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-5']"
		[Register ("ERROR_PROXY_AUTHENTICATION")]
		public const int ErrorProxyAuthentication = -5;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-9']"
		[Register ("ERROR_REDIRECT_LOOP")]
		public const int ErrorRedirectLoop = -9;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-8']"
		[Register ("ERROR_TIMEOUT")]
		public const int ErrorTimeout = -8;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-15']"
		[Register ("ERROR_TOO_MANY_REQUESTS")]
		public const int ErrorTooManyRequests = -15;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-1']"
		[Register ("ERROR_UNKNOWN")]
		public const int ErrorUnknown = -1;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-3']"
		[Register ("ERROR_UNSUPPORTED_AUTH_SCHEME")]
		public const int ErrorUnsupportedAuthScheme = -3;

		// Metadata.xml XPath constant field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constant-value[@value='-10']"
		[Register ("ERROR_UNSUPPORTED_SCHEME")]
		public const int ErrorUnsupportedScheme = -10;

		/// <summary>
		/// Cached global handle to the Java class, filled in on first use by JNIEnv.FindClass
		/// through class_ref and reused by every method-ID lookup in this type.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every access goes through FindClass with the cached field by ref, so the lookup happens
		/// once and later reads return the stored handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/xwalk/core/XWalkResourceClient", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java.Lang.Object base uses this to tell when a call should be dispatched
		/// non-virtually, as in the else branches of the wrapper methods below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Compared with GetType() in every wrapper method: equal means this exact type, so a
		/// virtual Java call is used; different means a managed subclass, so the call is made
		/// non-virtually against ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (XWalkResourceClient); }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object. The transfer argument decides
		/// whether this wrapper takes over the JNI reference or leaves it with the caller.
		/// </summary>
		protected XWalkResourceClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached JNI method ID of the Java constructor taking an XWalkView, looked up on the first
		/// direct construction of this exact type.
		/// </summary>
		static IntPtr id_ctor_Lorg_xwalk_core_XWalkView_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/constructor[@name='XWalkResourceClient' and count(parameter)=1 and parameter[1][@type='org.xwalk.core.XWalkView']]"
		[Register (".ctor", "(Lorg/xwalk/core/XWalkView;)V", "")]
		public unsafe XWalkResourceClient (global::Org.Xwalk.Core.XWalkView p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer already exists and this constructor is running to
			// attach the managed side to it. Creating a second Java object here would leave two
			// peers, so the constructor returns early.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// For a managed subclass, the Java object must be an instance of the subclass's
				// own Java wrapper class, found from GetType(), so that Java calls to overridden
				// methods reach the managed overrides. The signature string picks the XWalkView
				// constructor in that class.
				if (GetType () != typeof (XWalkResourceClient)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Lorg/xwalk/core/XWalkView;)V", new JValue (p0)),
							JniHandleOwnership.TransferLocalRef);
					// Creation is split in two. StartCreateInstance allocates the Java object and
					// SetHandle binds it to this wrapper with TransferLocalRef, so the wrapper
					// owns the local reference. FinishCreateInstance then runs the Java
					// constructor on the bound handle.
					JNIEnv.FinishCreateInstance (Handle, "(Lorg/xwalk/core/XWalkView;)V", new JValue (p0));
					return;
				}

				// For exact instances of this class the constructor ID is looked up once and kept
				// in the static field, so later constructions skip the JNI lookup.
				if (id_ctor_Lorg_xwalk_core_XWalkView_ == IntPtr.Zero)
					id_ctor_Lorg_xwalk_core_XWalkView_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/xwalk/core/XWalkView;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_xwalk_core_XWalkView_, new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_xwalk_core_XWalkView_, new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Holds the delegate for the native onLoadFinished callback. Keeping it in a static field
		/// means it is built once and stays reachable for as long as Java may call it.
		/// </summary>
		static Delegate cb_onLoadFinished_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the [Register] of OnLoadFinished. The runtime calls it when it binds the Java
		/// native method for a subclass's wrapper, and it returns the same cached delegate every
		/// time after the first.
		/// </summary>
		static Delegate GetOnLoadFinished_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Handler ()
		{
			if (cb_onLoadFinished_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ == null)
				cb_onLoadFinished_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnLoadFinished_Lorg_xwalk_core_XWalkView_Ljava_lang_String_);
			return cb_onLoadFinished_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point when Java calls onLoadFinished on a subclass wrapper. DoNotTransfer is used
		/// for every argument because the references belong to the Java call frame and must not be
		/// released by the managed wrappers.
		/// </summary>
		static void n_OnLoadFinished_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Xwalk.Core.XWalkResourceClient __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkResourceClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string. The managed call then dispatches
			// virtually, so a subclass override receives the URL argument as a plain string.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnLoadFinished (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for the managed-to-Java call of onLoadFinished, filled in on the first
		/// call of OnLoadFinished.
		/// </summary>
		static IntPtr id_onLoadFinished_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/method[@name='onLoadFinished' and count(parameter)=2 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='java.lang.String']]"
		[Register ("onLoadFinished", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V", "GetOnLoadFinished_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Handler")]
		public virtual unsafe void OnLoadFinished (global::Org.Xwalk.Core.XWalkView p0, string p1)
		{
			// The ID is taken from class_ref, the base Java class, so it identifies the method for
			// any object of that class or its subclasses.
			if (id_onLoadFinished_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ == IntPtr.Zero)
				id_onLoadFinished_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onLoadFinished", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V");
			// The string argument must become a Java string before the JNI call. The local
			// reference it returns is owned here and released after the call.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Example: a subclass that overrides OnLoadFinished and calls base.OnLoadFinished
			// arrives here with GetType() different from ThresholdType, so the else branch runs.
			// That branch calls the Java class's own onLoadFinished non-virtually. A virtual call
			// would reach the subclass's Java wrapper, which would call back into the managed
			// override and loop without end.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onLoadFinished_Lorg_xwalk_core_XWalkView_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onLoadFinished", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V"), new JValue (p0), new JValue (native_p1));
			// Frees the local string reference straight away. Otherwise it stays in the local
			// reference table until the current native frame ends, and page loads that call this
			// repeatedly could fill that table.
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Cached callback delegate for onLoadStarted. It is created and kept on the same terms as
		/// the onLoadFinished delegate above.
		/// </summary>
		static Delegate cb_onLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Handler ()
		{
			if (cb_onLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ == null)
				cb_onLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_);
			return cb_onLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed trampoline for onLoadStarted. It wraps the view and copies the URL
		/// string without taking ownership of either reference, then calls the virtual
		/// OnLoadStarted.
		/// </summary>
		static void n_OnLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Xwalk.Core.XWalkResourceClient __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkResourceClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnLoadStarted (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_onLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/method[@name='onLoadStarted' and count(parameter)=2 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='java.lang.String']]"
		[Register ("onLoadStarted", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V", "GetOnLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Handler")]
		public virtual unsafe void OnLoadStarted (global::Org.Xwalk.Core.XWalkView p0, string p1)
		{
			// The method ID is looked up once on first use. Dispatch and string clean-up follow
			// the same rules as in OnLoadFinished.
			if (id_onLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ == IntPtr.Zero)
				id_onLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onLoadStarted", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onLoadStarted_Lorg_xwalk_core_XWalkView_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onLoadStarted", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)V"), new JValue (p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Cached delegate for onProgressChanged. Its signature ends in a plain int, because a JNI
		/// int needs no conversion.
		/// </summary>
		static Delegate cb_onProgressChanged_Lorg_xwalk_core_XWalkView_I;
#pragma warning disable 0169
		static Delegate GetOnProgressChanged_Lorg_xwalk_core_XWalkView_IHandler ()
		{
			if (cb_onProgressChanged_Lorg_xwalk_core_XWalkView_I == null)
				cb_onProgressChanged_Lorg_xwalk_core_XWalkView_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_OnProgressChanged_Lorg_xwalk_core_XWalkView_I);
			return cb_onProgressChanged_Lorg_xwalk_core_XWalkView_I;
		}

		/// <summary>
		/// The progress value p1 passes straight through as an int, so only the view needs wrapping
		/// before the override is called.
		/// </summary>
		static void n_OnProgressChanged_Lorg_xwalk_core_XWalkView_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Org.Xwalk.Core.XWalkResourceClient __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkResourceClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnProgressChanged (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_onProgressChanged_Lorg_xwalk_core_XWalkView_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/method[@name='onProgressChanged' and count(parameter)=2 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='int']]"
		[Register ("onProgressChanged", "(Lorg/xwalk/core/XWalkView;I)V", "GetOnProgressChanged_Lorg_xwalk_core_XWalkView_IHandler")]
		public virtual unsafe void OnProgressChanged (global::Org.Xwalk.Core.XWalkView p0, int p1)
		{
			if (id_onProgressChanged_Lorg_xwalk_core_XWalkView_I == IntPtr.Zero)
				id_onProgressChanged_Lorg_xwalk_core_XWalkView_I = JNIEnv.GetMethodID (class_ref, "onProgressChanged", "(Lorg/xwalk/core/XWalkView;I)V");
			// No local references are created here, since the int travels by value in a JValue.
			// That is why this method has no DeleteLocalRef step.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onProgressChanged_Lorg_xwalk_core_XWalkView_I, new JValue (p0), new JValue (p1));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onProgressChanged", "(Lorg/xwalk/core/XWalkView;I)V"), new JValue (p0), new JValue (p1));
		}

		/// <summary>
		/// Cached delegate for onReceivedLoadError, shaped as view, int error code and two strings
		/// to match the JNI signature.
		/// </summary>
		static Delegate cb_onReceivedLoadError_Lorg_xwalk_core_XWalkView_ILjava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnReceivedLoadError_Lorg_xwalk_core_XWalkView_ILjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onReceivedLoadError_Lorg_xwalk_core_XWalkView_ILjava_lang_String_Ljava_lang_String_ == null)
				cb_onReceivedLoadError_Lorg_xwalk_core_XWalkView_ILjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, IntPtr, IntPtr>) n_OnReceivedLoadError_Lorg_xwalk_core_XWalkView_ILjava_lang_String_Ljava_lang_String_);
			return cb_onReceivedLoadError_Lorg_xwalk_core_XWalkView_ILjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// The int p1 arrives unchanged and can be compared with the ErrorXxx constants of this
		/// class. For example, a value of -8 equals ErrorTimeout. The two string arguments are
		/// copied to managed strings before the override runs.
		/// </summary>
		static void n_OnReceivedLoadError_Lorg_xwalk_core_XWalkView_ILjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Org.Xwalk.Core.XWalkResourceClient __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkResourceClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.OnReceivedLoadError (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		static IntPtr id_onReceivedLoadError_Lorg_xwalk_core_XWalkView_ILjava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/method[@name='onReceivedLoadError' and count(parameter)=4 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[Register ("onReceivedLoadError", "(Lorg/xwalk/core/XWalkView;ILjava/lang/String;Ljava/lang/String;)V", "GetOnReceivedLoadError_Lorg_xwalk_core_XWalkView_ILjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void OnReceivedLoadError (global::Org.Xwalk.Core.XWalkView p0, int p1, string p2, string p3)
		{
			if (id_onReceivedLoadError_Lorg_xwalk_core_XWalkView_ILjava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_onReceivedLoadError_Lorg_xwalk_core_XWalkView_ILjava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onReceivedLoadError", "(Lorg/xwalk/core/XWalkView;ILjava/lang/String;Ljava/lang/String;)V");
			// Both strings become separate local references. Each must be deleted after the call
			// whichever dispatch branch runs.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onReceivedLoadError_Lorg_xwalk_core_XWalkView_ILjava_lang_String_Ljava_lang_String_, new JValue (p0), new JValue (p1), new JValue (native_p2), new JValue (native_p3));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onReceivedLoadError", "(Lorg/xwalk/core/XWalkView;ILjava/lang/String;Ljava/lang/String;)V"), new JValue (p0), new JValue (p1), new JValue (native_p2), new JValue (native_p3));
			// Deletes the two local references in turn, the same clean-up OnLoadFinished uses for
			// its one string.
			JNIEnv.DeleteLocalRef (native_p2);
			JNIEnv.DeleteLocalRef (native_p3);
		}

		/// <summary>
		/// Cached delegate for onReceivedSslError, whose arguments are the view, a value callback
		/// and the SSL error object.
		/// </summary>
		static Delegate cb_onReceivedSslError_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Landroid_net_http_SslError_;
#pragma warning disable 0169
		static Delegate GetOnReceivedSslError_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Landroid_net_http_SslError_Handler ()
		{
			if (cb_onReceivedSslError_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Landroid_net_http_SslError_ == null)
				cb_onReceivedSslError_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Landroid_net_http_SslError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnReceivedSslError_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Landroid_net_http_SslError_);
			return cb_onReceivedSslError_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Landroid_net_http_SslError_;
		}

		/// <summary>
		/// All three arguments are Java objects wrapped without ownership transfer, so the wrappers
		/// do not release the JVM's references.
		/// </summary>
		static void n_OnReceivedSslError_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Landroid_net_http_SslError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Org.Xwalk.Core.XWalkResourceClient __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkResourceClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The callback is fetched as the IValueCallback interface, so an override receives an
			// interface wrapper that it can call to pass its answer back to the Java side.
			global::Android.Webkit.IValueCallback p1 = global::Java.Lang.Object.GetObject<global::Android.Webkit.IValueCallback> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Android.Net.Http.SslError p2 = global::Java.Lang.Object.GetObject<global::Android.Net.Http.SslError> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnReceivedSslError (p0, p1, p2);
		}
#pragma warning restore 0169

		static IntPtr id_onReceivedSslError_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Landroid_net_http_SslError_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/method[@name='onReceivedSslError' and count(parameter)=3 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='android.webkit.ValueCallback'] and parameter[3][@type='android.net.http.SslError']]"
		[Register ("onReceivedSslError", "(Lorg/xwalk/core/XWalkView;Landroid/webkit/ValueCallback;Landroid/net/http/SslError;)V", "GetOnReceivedSslError_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Landroid_net_http_SslError_Handler")]
		public virtual unsafe void OnReceivedSslError (global::Org.Xwalk.Core.XWalkView p0, global::Android.Webkit.IValueCallback p1, global::Android.Net.Http.SslError p2)
		{
			if (id_onReceivedSslError_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Landroid_net_http_SslError_ == IntPtr.Zero)
				id_onReceivedSslError_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Landroid_net_http_SslError_ = JNIEnv.GetMethodID (class_ref, "onReceivedSslError", "(Lorg/xwalk/core/XWalkView;Landroid/webkit/ValueCallback;Landroid/net/http/SslError;)V");
			// Every argument is already a Java-backed object passed as a JValue. Nothing is
			// allocated here, so nothing needs deleting afterwards.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onReceivedSslError_Lorg_xwalk_core_XWalkView_Landroid_webkit_ValueCallback_Landroid_net_http_SslError_, new JValue (p0), new JValue (p1), new JValue (p2));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onReceivedSslError", "(Lorg/xwalk/core/XWalkView;Landroid/webkit/ValueCallback;Landroid/net/http/SslError;)V"), new JValue (p0), new JValue (p1), new JValue (p2));
		}

		/// <summary>
		/// Cached delegate for shouldInterceptLoadRequest. It is a Func returning IntPtr because
		/// the Java method returns an object reference.
		/// </summary>
		static Delegate cb_shouldInterceptLoadRequest_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetShouldInterceptLoadRequest_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Handler ()
		{
			if (cb_shouldInterceptLoadRequest_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ == null)
				cb_shouldInterceptLoadRequest_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ShouldInterceptLoadRequest_Lorg_xwalk_core_XWalkView_Ljava_lang_String_);
			return cb_shouldInterceptLoadRequest_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
		}

		static IntPtr n_ShouldInterceptLoadRequest_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Xwalk.Core.XWalkResourceClient __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkResourceClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Whatever response the override returns is turned into a local JNI reference and
			// handed back to Java as the method's return value. A null response becomes a null
			// Java reference.
			return JNIEnv.ToLocalJniHandle (__this.ShouldInterceptLoadRequest (p0, p1));
		}
#pragma warning restore 0169

		static IntPtr id_shouldInterceptLoadRequest_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/method[@name='shouldInterceptLoadRequest' and count(parameter)=2 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='java.lang.String']]"
		[Register ("shouldInterceptLoadRequest", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)Landroid/webkit/WebResourceResponse;", "GetShouldInterceptLoadRequest_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Handler")]
		public virtual unsafe global::Android.Webkit.WebResourceResponse ShouldInterceptLoadRequest (global::Org.Xwalk.Core.XWalkView p0, string p1)
		{
			if (id_shouldInterceptLoadRequest_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ == IntPtr.Zero)
				id_shouldInterceptLoadRequest_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "shouldInterceptLoadRequest", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)Landroid/webkit/WebResourceResponse;");
			// The URL string is turned into a local Java reference before the call and deleted
			// after it, as in the other string-taking methods.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			global::Android.Webkit.WebResourceResponse __ret;
			// The returned Java object is wrapped with TransferLocalRef, so the managed
			// WebResourceResponse owns the local reference the call returned.
			if (GetType () == ThresholdType)
				__ret = global::Java.Lang.Object.GetObject<global::Android.Webkit.WebResourceResponse> (JNIEnv.CallObjectMethod  (Handle, id_shouldInterceptLoadRequest_Lorg_xwalk_core_XWalkView_Ljava_lang_String_, new JValue (p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			else
				__ret = global::Java.Lang.Object.GetObject<global::Android.Webkit.WebResourceResponse> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "shouldInterceptLoadRequest", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)Landroid/webkit/WebResourceResponse;"), new JValue (p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			// Only the argument string is freed here. The return value's reference is already
			// owned by __ret.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for shouldOverrideUrlLoading. It is a Func returning bool to match the
		/// Java method's Z return type.
		/// </summary>
		static Delegate cb_shouldOverrideUrlLoading_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetShouldOverrideUrlLoading_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Handler ()
		{
			if (cb_shouldOverrideUrlLoading_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ == null)
				cb_shouldOverrideUrlLoading_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_ShouldOverrideUrlLoading_Lorg_xwalk_core_XWalkView_Ljava_lang_String_);
			return cb_shouldOverrideUrlLoading_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
		}

		/// <summary>
		/// Trampoline for shouldOverrideUrlLoading. It wraps the view and copies the URL, then
		/// returns the override's bool to Java unchanged.
		/// </summary>
		static bool n_ShouldOverrideUrlLoading_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Org.Xwalk.Core.XWalkResourceClient __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkResourceClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Xwalk.Core.XWalkView p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The bool goes back to Java as it is, with no handle conversion, unlike the object
			// result of the intercept trampoline.
			return __this.ShouldOverrideUrlLoading (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_shouldOverrideUrlLoading_Lorg_xwalk_core_XWalkView_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkResourceClient']/method[@name='shouldOverrideUrlLoading' and count(parameter)=2 and parameter[1][@type='org.xwalk.core.XWalkView'] and parameter[2][@type='java.lang.String']]"
		[Register ("shouldOverrideUrlLoading", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)Z", "GetShouldOverrideUrlLoading_Lorg_xwalk_core_XWalkView_Ljava_lang_String_Handler")]
		public virtual unsafe bool ShouldOverrideUrlLoading (global::Org.Xwalk.Core.XWalkView p0, string p1)
		{
			if (id_shouldOverrideUrlLoading_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ == IntPtr.Zero)
				id_shouldOverrideUrlLoading_Lorg_xwalk_core_XWalkView_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "shouldOverrideUrlLoading", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)Z");
			// The URL becomes a local Java string, and only that reference is released after the
			// call. The bool result needs no clean-up.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			bool __ret;
			// Both branches return the Java method's boolean. The non-virtual branch again keeps a
			// base call from a managed override from re-entering that override.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_shouldOverrideUrlLoading_Lorg_xwalk_core_XWalkView_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "shouldOverrideUrlLoading", "(Lorg/xwalk/core/XWalkView;Ljava/lang/String;)Z"), new JValue (p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

	}
}
