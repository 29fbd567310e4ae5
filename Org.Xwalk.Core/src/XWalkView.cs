/*
 * Exposes the Java org.xwalk.core.XWalkView view to C# by forwarding each constructor, property
 * and method through JNI to the Java object held in Handle. Each outgoing member first looks up
 * and caches a JNI method ID in a static field. It then calls virtually when the instance is
 * exactly XWalkView, and nonvirtually on ThresholdClass when the instance is a managed subclass.
 * In the other direction, each member's Register attribute names a Get…Handler method that lazily
 * builds a delegate to an n_ method. Those n_ methods let Java reach a managed override: they
 * fetch the managed peer, convert JNI arguments, call the virtual member and convert any result
 * back. Strings cross as JNI local references that are created before a call and deleted after it.
 */
using Android.Runtime;
using System;
using System.Text;
using Java.Interop;

namespace Org.Xwalk.Core
{
    // Metadata.xml XPath class reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']"
    [global::Android.Runtime.Register("org/xwalk/core/XWalkView", DoNotGenerateAcw = true)]
    public class XWalkView : global::Android.Widget.FrameLayout
    {

        /// <summary>
        /// Class reference for org/xwalk/core/XWalkView, filled on the first read of class_ref and
        /// stored here for every later lookup; 'new' hides the field of the same name inherited
        /// from FrameLayout.
        /// </summary>
        internal static new IntPtr java_class_handle;
        internal static new IntPtr class_ref
        {
            // FindClass writes into java_class_handle through the ref argument on the first read
            // and returns that cached handle afterwards, so all method-ID lookups in this class
            // share one class reference.
            get { return JNIEnv.FindClass("org/xwalk/core/XWalkView", ref java_class_handle); }
        }

        /// <summary>
        /// Java class that the nonvirtual branches call into when this object's runtime type is a
        /// managed subclass rather than XWalkView itself.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        /// <summary>
        /// Compared with GetType() in every member. Equal means a plain XWalkView, so a normal
        /// virtual JNI call is enough. Unequal means a managed subclass, so calls go nonvirtually
        /// to ThresholdClass, which makes Java run its own XWalkView code instead of dispatching
        /// back into the subclass override.
        /// </summary>
        protected override global::System.Type ThresholdType
        {
            get { return typeof(XWalkView); }
        }

        /// <summary>
        /// Wraps a Java object that already exists; transfer states whether this wrapper takes over
        /// the passed JNI reference or leaves it with the caller.
        /// </summary>
        protected XWalkView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Constructor ID for the (Context, Activity) overload, fetched on the first plain
        /// XWalkView construction and reused by every later one.
        /// </summary>
        static IntPtr id_ctor_Landroid_content_Context_Landroid_app_Activity_;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/constructor[@name='XWalkView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.app.Activity']]"
        [Register(".ctor", "(Landroid/content/Context;Landroid/app/Activity;)V", "")]
        public XWalkView(global::Android.Content.Context p0, global::Android.App.Activity p1)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {

            // The base constructor received IntPtr.Zero, so Handle is normally still zero here. It
            // is already set when the Java object was created first and this managed peer is being
            // attached to it; returning then avoids building a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            // A managed subclass needs its own Java class instantiated, so the runtime type is
            // passed and the matching constructor is found by JNI signature instead of using the
            // cached XWalkView constructor ID.
            if (GetType() != typeof(XWalkView))
            {
                // StartCreateInstance yields a local reference to the new object; TransferLocalRef
                // lets SetHandle take that reference over, so no local reference is left behind.
                SetHandle(
                    JNIEnv.StartCreateInstance(GetType(), "(Landroid/content/Context;Landroid/app/Activity;)V", new JValue(p0), new JValue(p1)),
                    JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor only after Handle is set, so a virtual call that Java
                // makes during construction can already find this managed peer.
                JNIEnv.FinishCreateInstance(Handle, "(Landroid/content/Context;Landroid/app/Activity;)V", new JValue(p0), new JValue(p1));
                // Returning here keeps the XWalkView-only path below from constructing a second
                // Java object.
                return;
            }

            // Plain XWalkView path: the constructor ID is read from class_ref once and cached; the
            // signature must match the Java constructor exactly, or GetMethodID finds nothing.
            if (id_ctor_Landroid_content_Context_Landroid_app_Activity_ == IntPtr.Zero)
                id_ctor_Landroid_content_Context_Landroid_app_Activity_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Landroid/content/Context;Landroid/app/Activity;)V");
            // Same allocate-then-attach order as the subclass branch, but against class_ref with
            // the cached constructor ID.
            SetHandle(
                JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_Landroid_app_Activity_, new JValue(p0), new JValue(p1)),
                JniHandleOwnership.TransferLocalRef);
            // Completes construction with the same Context and Activity that were given to
            // StartCreateInstance.
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_app_Activity_, new JValue(p0), new JValue(p1));
        }

        /// <summary>
        /// Constructor ID for the (Context, AttributeSet) overload, the form Android's layout
        /// inflater calls; cached the same way as the Activity overload's ID.
        /// </summary>
        static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/constructor[@name='XWalkView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
        [Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
        public XWalkView(global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {

            // Skips creation when a Java object already backs this peer, exactly as in the
            // Activity overload.
            if (Handle != IntPtr.Zero)
                return;

            // Subclass branch: builds the subclass's own Java type through the (Context,
            // AttributeSet) signature, with the IAttributeSet marshalled as the second argument.
            if (GetType() != typeof(XWalkView))
            {
                // SetHandle takes over the local reference from StartCreateInstance, so Handle is
                // valid before any Java constructor code runs.
                SetHandle(
                    JNIEnv.StartCreateInstance(GetType(), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", new JValue(p0), new JValue(p1)),
                    JniHandleOwnership.TransferLocalRef);
                // Constructor body runs after the handle is attached, so callbacks made during
                // inflation reach this instance.
                JNIEnv.FinishCreateInstance(Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", new JValue(p0), new JValue(p1));
                // Stops here so the plain-XWalkView branch does not run after a subclass has been
                // constructed.
                return;
            }

            // Cached on first use; a wrong signature here would make GetMethodID fail on the first
            // plain construction.
            if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
                id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID(class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
            // Allocation step for a plain XWalkView built from layout attributes.
            SetHandle(
                JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, new JValue(p0), new JValue(p1)),
                JniHandleOwnership.TransferLocalRef);
            // Calls the (Context, AttributeSet) constructor on the attached object with the same
            // two arguments.
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, new JValue(p0), new JValue(p1));
        }

        /// <summary>
        /// Delegate for Java-to-managed calls of getAPIVersion; null until GetGetAPIVersionHandler
        /// first runs, then shared by all later registrations.
        /// </summary>
        static Delegate cb_getAPIVersion;
#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute on APIVersion. The runtime calls it when binding a
        /// native method for a Java subclass, and JNINativeWrapper.CreateDelegate wraps
        /// n_GetAPIVersion so a managed exception is passed back to Java rather than escaping into
        /// native code.
        /// </summary>
        static Delegate GetGetAPIVersionHandler()
        {
            if (cb_getAPIVersion == null)
                cb_getAPIVersion = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetAPIVersion);
            return cb_getAPIVersion;
        }

        /// <summary>
        /// Entry from Java: resolves the managed peer without taking ownership of the caller's
        /// reference, reads the possibly overridden APIVersion, and returns a new Java string local
        /// reference to the caller.
        /// </summary>
        static IntPtr n_GetAPIVersion(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.APIVersion);
        }
#pragma warning restore 0169

        /// <summary>
        /// Callback delegate for hasEnteredFullscreen, created once on demand.
        /// </summary>
        static Delegate cb_hasEnteredFullscreen;
#pragma warning disable 0169
        /// <summary>
        /// Builds a Func returning bool because the Java method returns a jboolean, which crosses
        /// JNI without any conversion.
        /// </summary>
        static Delegate GetHasEnteredFullscreenHandler()
        {
            if (cb_hasEnteredFullscreen == null)
                cb_hasEnteredFullscreen = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_HasEnteredFullscreen);
            return cb_hasEnteredFullscreen;
        }

        /// <summary>
        /// Returns the managed HasEnteredFullscreen value straight to Java; no reference is
        /// created, so nothing has to be freed.
        /// </summary>
        static bool n_HasEnteredFullscreen(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.HasEnteredFullscreen;
        }
#pragma warning restore 0169

        /// <summary>
        /// Callback delegate for getNavigationHistory, created on the first request for it.
        /// </summary>
        static Delegate cb_getNavigationHistory;
#pragma warning disable 0169
        /// <summary>
        /// The delegate returns IntPtr because the Java method returns an object reference.
        /// </summary>
        static Delegate GetGetNavigationHistoryHandler()
        {
            if (cb_getNavigationHistory == null)
                cb_getNavigationHistory = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetNavigationHistory);
            return cb_getNavigationHistory;
        }

        /// <summary>
        /// ToLocalJniHandle turns the managed XWalkNavigationHistory wrapper back into a JNI local
        /// reference that Java receives as the return value.
        /// </summary>
        static IntPtr n_GetNavigationHistory(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.NavigationHistory);
        }
#pragma warning restore 0169

        /// <summary>
        /// Callback delegate for getOriginalUrl, cached after its first creation.
        /// </summary>
        static Delegate cb_getOriginalUrl;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_GetOriginalUrl; the Func shape (env, this) to IntPtr matches the Java
        /// signature ()Ljava/lang/String;.
        /// </summary>
        static Delegate GetGetOriginalUrlHandler()
        {
            if (cb_getOriginalUrl == null)
                cb_getOriginalUrl = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetOriginalUrl);
            return cb_getOriginalUrl;
        }

        /// <summary>
        /// Converts the managed OriginalUrl string into a new Java string reference for the caller.
        /// </summary>
        static IntPtr n_GetOriginalUrl(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.OriginalUrl);
        }
#pragma warning restore 0169

        /// <summary>
        /// Callback delegate for getRemoteDebuggingUrl, cached after its first creation.
        /// </summary>
        static Delegate cb_getRemoteDebuggingUrl;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_GetRemoteDebuggingUrl for registration as Java's native method.
        /// </summary>
        static Delegate GetGetRemoteDebuggingUrlHandler()
        {
            if (cb_getRemoteDebuggingUrl == null)
                cb_getRemoteDebuggingUrl = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetRemoteDebuggingUrl);
            return cb_getRemoteDebuggingUrl;
        }

        /// <summary>
        /// The property is an Android.Net.Uri, a Java object, so ToLocalJniHandle is used instead
        /// of NewString to hand it back.
        /// </summary>
        static IntPtr n_GetRemoteDebuggingUrl(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.RemoteDebuggingUrl);
        }
#pragma warning restore 0169

        /// <summary>
        /// Callback delegate for getTitle, kept for reuse once built.
        /// </summary>
        static Delegate cb_getTitle;
#pragma warning disable 0169
        /// <summary>
        /// Builds the getTitle delegate on the first request only.
        /// </summary>
        static Delegate GetGetTitleHandler()
        {
            if (cb_getTitle == null)
                cb_getTitle = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetTitle);
            return cb_getTitle;
        }

        /// <summary>
        /// Reads the possibly overridden Title and returns it to Java as a new string reference.
        /// </summary>
        static IntPtr n_GetTitle(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.Title);
        }
#pragma warning restore 0169

        /// <summary>
        /// Callback delegate for getUrl, kept once built.
        /// </summary>
        static Delegate cb_getUrl;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_GetUrl for registration with Java.
        /// </summary>
        static Delegate GetGetUrlHandler()
        {
            if (cb_getUrl == null)
                cb_getUrl = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetUrl);
            return cb_getUrl;
        }

        /// <summary>
        /// Returns the managed Url as a new Java string local reference.
        /// </summary>
        static IntPtr n_GetUrl(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.Url);
        }
#pragma warning restore 0169

        /// <summary>
        /// Callback delegate for getXWalkVersion, kept once built.
        /// </summary>
        static Delegate cb_getXWalkVersion;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_GetXWalkVersion for registration with Java.
        /// </summary>
        static Delegate GetGetXWalkVersionHandler()
        {
            if (cb_getXWalkVersion == null)
                cb_getXWalkVersion = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetXWalkVersion);
            return cb_getXWalkVersion;
        }

        /// <summary>
        /// Returns the managed XWalkVersion as a new Java string local reference.
        /// </summary>
        static IntPtr n_GetXWalkVersion(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.XWalkVersion);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for getAPIVersion from class_ref, used only by the exact-type branch; the
        /// subclass branch looks its ID up on ThresholdClass on every call.
        /// </summary>
        static IntPtr id_getAPIVersion;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='getAPIVersion' and count(parameter)=0]"
        public virtual unsafe string APIVersion
        {
            // Links the getter to Java getAPIVersion and to GetGetAPIVersionHandler, the path by
            // which Java reaches a managed override.
            [Register("getAPIVersion", "()Ljava/lang/String;", "GetGetAPIVersionHandler")]
            get
            {
                // IntPtr.Zero marks the ID as not yet looked up; after the first read it is
                // reused.
                if (id_getAPIVersion == IntPtr.Zero)
                    id_getAPIVersion = JNIEnv.GetMethodID(class_ref, "getAPIVersion", "()Ljava/lang/String;");
                // Exact type: a virtual call, whose string local reference GetString converts and
                // releases because of TransferLocalRef. Otherwise a nonvirtual call to
                // ThresholdClass runs Java's XWalkView.getAPIVersion, so a subclass override that
                // reads base.APIVersion does not loop back into itself through n_GetAPIVersion.
                if (GetType() == ThresholdType)
                    return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getAPIVersion), JniHandleOwnership.TransferLocalRef);
                else
                    return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getAPIVersion", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Method ID for hasEnteredFullscreen, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_hasEnteredFullscreen;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='hasEnteredFullscreen' and count(parameter)=0]"
        public virtual unsafe bool HasEnteredFullscreen
        {
            // The signature ()Z declares a boolean return, matching the bool delegate made by
            // GetHasEnteredFullscreenHandler.
            [Register("hasEnteredFullscreen", "()Z", "GetHasEnteredFullscreenHandler")]
            get
            {
                // First access fetches the ID; later accesses skip the lookup.
                if (id_hasEnteredFullscreen == IntPtr.Zero)
                    id_hasEnteredFullscreen = JNIEnv.GetMethodID(class_ref, "hasEnteredFullscreen", "()Z");
                // The Boolean call variants return the jboolean directly, so no reference needs
                // releasing in either branch.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_hasEnteredFullscreen);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "hasEnteredFullscreen", "()Z"));
            }
        }

        /// <summary>
        /// Method ID for getNavigationHistory, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_getNavigationHistory;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='getNavigationHistory' and count(parameter)=0]"
        public virtual unsafe global::Org.Xwalk.Core.XWalkNavigationHistory NavigationHistory
        {
            // The return type in the signature must match the Java class XWalkNavigationHistory
            // exactly for GetMethodID to succeed.
            [Register("getNavigationHistory", "()Lorg/xwalk/core/XWalkNavigationHistory;", "GetGetNavigationHistoryHandler")]
            get
            {
                // Looked up once from class_ref.
                if (id_getNavigationHistory == IntPtr.Zero)
                    id_getNavigationHistory = JNIEnv.GetMethodID(class_ref, "getNavigationHistory", "()Lorg/xwalk/core/XWalkNavigationHistory;");
                // GetObject with TransferLocalRef wraps the returned Java object as
                // XWalkNavigationHistory and releases the local reference from the call.
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkNavigationHistory>(JNIEnv.CallObjectMethod(Handle, id_getNavigationHistory), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkNavigationHistory>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getNavigationHistory", "()Lorg/xwalk/core/XWalkNavigationHistory;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Method ID for getOriginalUrl, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_getOriginalUrl;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='getOriginalUrl' and count(parameter)=0]"
        public virtual unsafe string OriginalUrl
        {
            // Ties OriginalUrl to Java getOriginalUrl and to its callback handler.
            [Register("getOriginalUrl", "()Ljava/lang/String;", "GetGetOriginalUrlHandler")]
            get
            {
                // Cached on first read of the property.
                if (id_getOriginalUrl == IntPtr.Zero)
                    id_getOriginalUrl = JNIEnv.GetMethodID(class_ref, "getOriginalUrl", "()Ljava/lang/String;");
                // Both branches pass the returned reference to GetString with TransferLocalRef, so
                // the managed string is a copy and the Java reference is released.
                if (GetType() == ThresholdType)
                    return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getOriginalUrl), JniHandleOwnership.TransferLocalRef);
                else
                    return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getOriginalUrl", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Method ID for getRemoteDebuggingUrl, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_getRemoteDebuggingUrl;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='getRemoteDebuggingUrl' and count(parameter)=0]"
        public virtual unsafe global::Android.Net.Uri RemoteDebuggingUrl
        {
            // The return type is android.net.Uri, so the result is wrapped as an object rather
            // than read as a string.
            [Register("getRemoteDebuggingUrl", "()Landroid/net/Uri;", "GetGetRemoteDebuggingUrlHandler")]
            get
            {
                // Fetched once from class_ref.
                if (id_getRemoteDebuggingUrl == IntPtr.Zero)
                    id_getRemoteDebuggingUrl = JNIEnv.GetMethodID(class_ref, "getRemoteDebuggingUrl", "()Landroid/net/Uri;");
                // GetObject wraps the returned Uri reference as Android.Net.Uri and takes
                // ownership of the local reference in either branch.
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Android.Net.Uri>(JNIEnv.CallObjectMethod(Handle, id_getRemoteDebuggingUrl), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Android.Net.Uri>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getRemoteDebuggingUrl", "()Landroid/net/Uri;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Method ID for getTitle, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_getTitle;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='getTitle' and count(parameter)=0]"
        public virtual unsafe string Title
        {
            // Ties Title to Java getTitle and to GetGetTitleHandler.
            [Register("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler")]
            get
            {
                // Looked up on the first read only.
                if (id_getTitle == IntPtr.Zero)
                    id_getTitle = JNIEnv.GetMethodID(class_ref, "getTitle", "()Ljava/lang/String;");
                // Virtual call for a plain XWalkView; nonvirtual on ThresholdClass for a subclass
                // so the Java base implementation answers.
                if (GetType() == ThresholdType)
                    return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getTitle), JniHandleOwnership.TransferLocalRef);
                else
                    return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getTitle", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Method ID for getUrl, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_getUrl;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='getUrl' and count(parameter)=0]"
        public virtual unsafe string Url
        {
            // Ties Url to Java getUrl and to GetGetUrlHandler.
            [Register("getUrl", "()Ljava/lang/String;", "GetGetUrlHandler")]
            get
            {
                // Looked up on the first read only.
                if (id_getUrl == IntPtr.Zero)
                    id_getUrl = JNIEnv.GetMethodID(class_ref, "getUrl", "()Ljava/lang/String;");
                // The returned Java string is copied into a managed string and its local reference
                // released in both branches.
                if (GetType() == ThresholdType)
                    return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getUrl), JniHandleOwnership.TransferLocalRef);
                else
                    return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getUrl", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Method ID for getXWalkVersion, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_getXWalkVersion;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='getXWalkVersion' and count(parameter)=0]"
        public virtual unsafe string XWalkVersion
        {
            // Ties XWalkVersion to Java getXWalkVersion and to its callback handler.
            [Register("getXWalkVersion", "()Ljava/lang/String;", "GetGetXWalkVersionHandler")]
            get
            {
                // Looked up on the first read only.
                if (id_getXWalkVersion == IntPtr.Zero)
                    id_getXWalkVersion = JNIEnv.GetMethodID(class_ref, "getXWalkVersion", "()Ljava/lang/String;");
                // Same dispatch rule as the other getters: virtual for the exact type, nonvirtual
                // through ThresholdClass for subclasses.
                if (GetType() == ThresholdType)
                    return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getXWalkVersion), JniHandleOwnership.TransferLocalRef);
                else
                    return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getXWalkVersion", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Callback delegate for addJavascriptInterface(Object, String), cached once created.
        /// </summary>
        static Delegate cb_addJavascriptInterface_Ljava_lang_Object_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// The Action has four IntPtr parameters: the JNI environment, this, and one reference per
        /// Java argument.
        /// </summary>
        static Delegate GetAddJavascriptInterface_Ljava_lang_Object_Ljava_lang_String_Handler()
        {
            if (cb_addJavascriptInterface_Ljava_lang_Object_Ljava_lang_String_ == null)
                cb_addJavascriptInterface_Ljava_lang_Object_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_AddJavascriptInterface_Ljava_lang_Object_Ljava_lang_String_);
            return cb_addJavascriptInterface_Ljava_lang_Object_Ljava_lang_String_;
        }

        /// <summary>
        /// Wraps both incoming references without owning them: p0 becomes a Java.Lang.Object
        /// wrapper and p1 a managed copy of the Java string, then the managed method is called.
        /// </summary>
        static void n_AddJavascriptInterface_Ljava_lang_Object_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object>(native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.AddJavascriptInterface(p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for addJavascriptInterface, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_addJavascriptInterface_Ljava_lang_Object_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='addJavascriptInterface' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='java.lang.String']]"
        [Register("addJavascriptInterface", "(Ljava/lang/Object;Ljava/lang/String;)V", "GetAddJavascriptInterface_Ljava_lang_Object_Ljava_lang_String_Handler")]
        public virtual unsafe void AddJavascriptInterface(global::Java.Lang.Object p0, string p1)
        {
            // Looked up from class_ref on the first call.
            if (id_addJavascriptInterface_Ljava_lang_Object_Ljava_lang_String_ == IntPtr.Zero)
                id_addJavascriptInterface_Ljava_lang_Object_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "addJavascriptInterface", "(Ljava/lang/Object;Ljava/lang/String;)V");
            // Only the string needs a new Java reference; p0 is already a Java object and goes
            // into a JValue directly.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            // Argument order in the JValues must follow the signature: the object first, then the
            // string.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_addJavascriptInterface_Ljava_lang_Object_Ljava_lang_String_, new JValue(p0), new JValue(native_p1));
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "addJavascriptInterface", "(Ljava/lang/Object;Ljava/lang/String;)V"), new JValue(p0), new JValue(native_p1));
            // Releases the string reference made above; each call creates one and deletes one, so
            // repeated calls do not grow the local reference table.
            JNIEnv.DeleteLocalRef(native_p1);
        }

        /// <summary>
        /// Callback delegate for clearCache(boolean), cached once created.
        /// </summary>
        static Delegate cb_clearCache_Z;
#pragma warning disable 0169
        /// <summary>
        /// The bool in the Action matches the Z parameter of the Java method.
        /// </summary>
        static Delegate GetClearCache_ZHandler()
        {
            if (cb_clearCache_Z == null)
                cb_clearCache_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_ClearCache_Z);
            return cb_clearCache_Z;
        }

        /// <summary>
        /// The boolean arrives as a plain value, so only the peer has to be resolved before calling
        /// ClearCache.
        /// </summary>
        static void n_ClearCache_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ClearCache(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for clearCache, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_clearCache_Z;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='clearCache' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register("clearCache", "(Z)V", "GetClearCache_ZHandler")]
        public virtual unsafe void ClearCache(bool p0)
        {
            // Looked up once from class_ref.
            if (id_clearCache_Z == IntPtr.Zero)
                id_clearCache_Z = JNIEnv.GetMethodID(class_ref, "clearCache", "(Z)V");
            // The bool is passed in a JValue as a jboolean; no reference is created, so nothing is
            // deleted afterwards.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_clearCache_Z, new JValue(p0));
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "clearCache", "(Z)V"), new JValue(p0));
        }

        /// <summary>
        /// Callback delegate for evaluateJavascript(String, ValueCallback), cached once created.
        /// </summary>
        static Delegate cb_evaluateJavascript_Ljava_lang_String_Landroid_webkit_ValueCallback_;
#pragma warning disable 0169
        /// <summary>
        /// Wraps n_EvaluateJavascript… with a shape that takes two reference arguments.
        /// </summary>
        static Delegate GetEvaluateJavascript_Ljava_lang_String_Landroid_webkit_ValueCallback_Handler()
        {
            if (cb_evaluateJavascript_Ljava_lang_String_Landroid_webkit_ValueCallback_ == null)
                cb_evaluateJavascript_Ljava_lang_String_Landroid_webkit_ValueCallback_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_EvaluateJavascript_Ljava_lang_String_Landroid_webkit_ValueCallback_);
            return cb_evaluateJavascript_Ljava_lang_String_Landroid_webkit_ValueCallback_;
        }

        /// <summary>
        /// The script becomes a managed string and the callback reference is resolved to an
        /// IValueCallback implementation before the managed method runs.
        /// </summary>
        static void n_EvaluateJavascript_Ljava_lang_String_Landroid_webkit_ValueCallback_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            global::Android.Webkit.IValueCallback p1 = global::Java.Lang.Object.GetObject<global::Android.Webkit.IValueCallback>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.EvaluateJavascript(p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for evaluateJavascript, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_evaluateJavascript_Ljava_lang_String_Landroid_webkit_ValueCallback_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='evaluateJavascript' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.webkit.ValueCallback']]"
        [Register("evaluateJavascript", "(Ljava/lang/String;Landroid/webkit/ValueCallback;)V", "GetEvaluateJavascript_Ljava_lang_String_Landroid_webkit_ValueCallback_Handler")]
        public virtual unsafe void EvaluateJavascript(string p0, global::Android.Webkit.IValueCallback p1)
        {
            // Looked up on the first call only.
            if (id_evaluateJavascript_Ljava_lang_String_Landroid_webkit_ValueCallback_ == IntPtr.Zero)
                id_evaluateJavascript_Ljava_lang_String_Landroid_webkit_ValueCallback_ = JNIEnv.GetMethodID(class_ref, "evaluateJavascript", "(Ljava/lang/String;Landroid/webkit/ValueCallback;)V");
            // The script string needs a new Java reference; the callback p1 is passed as a Java
            // object in its JValue.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            // Virtual call for a plain XWalkView, nonvirtual on ThresholdClass for a subclass; the
            // string is first in both argument lists.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_evaluateJavascript_Ljava_lang_String_Landroid_webkit_ValueCallback_, new JValue(native_p0), new JValue(p1));
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "evaluateJavascript", "(Ljava/lang/String;Landroid/webkit/ValueCallback;)V"), new JValue(native_p0), new JValue(p1));
            // Deletes the script string reference once Java has received it.
            JNIEnv.DeleteLocalRef(native_p0);
        }

        /// <summary>
        /// Callback delegate for leaveFullscreen, cached once created.
        /// </summary>
        static Delegate cb_leaveFullscreen;
#pragma warning disable 0169
        /// <summary>
        /// No-argument Action: only the environment and this pointer cross JNI.
        /// </summary>
        static Delegate GetLeaveFullscreenHandler()
        {
            if (cb_leaveFullscreen == null)
                cb_leaveFullscreen = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_LeaveFullscreen);
            return cb_leaveFullscreen;
        }

        /// <summary>
        /// Resolves the peer and calls the possibly overridden LeaveFullscreen.
        /// </summary>
        static void n_LeaveFullscreen(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.LeaveFullscreen();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for leaveFullscreen, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_leaveFullscreen;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='leaveFullscreen' and count(parameter)=0]"
        [Register("leaveFullscreen", "()V", "GetLeaveFullscreenHandler")]
        public virtual unsafe void LeaveFullscreen()
        {
            // Looked up once from class_ref.
            if (id_leaveFullscreen == IntPtr.Zero)
                id_leaveFullscreen = JNIEnv.GetMethodID(class_ref, "leaveFullscreen", "()V");
            // No arguments, so the call needs no JValues and leaves no references to free.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_leaveFullscreen);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "leaveFullscreen", "()V"));
        }

        /// <summary>
        /// Callback delegate for load(String, String), cached once created.
        /// </summary>
        static Delegate cb_load_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_Load… for registration with Java.
        /// </summary>
        static Delegate GetLoad_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_load_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_load_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_Load_Ljava_lang_String_Ljava_lang_String_);
            return cb_load_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Both Java strings are copied into managed strings without taking ownership of the
        /// caller's references.
        /// </summary>
        static void n_Load_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.Load(p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for load, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_load_Ljava_lang_String_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='load' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register("load", "(Ljava/lang/String;Ljava/lang/String;)V", "GetLoad_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void Load(string p0, string p1)
        {
            // Looked up on the first call only.
            if (id_load_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_load_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "load", "(Ljava/lang/String;Ljava/lang/String;)V");
            // Each string gets its own Java local reference; both must stay alive until the call
            // returns.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            // p0 and p1 are passed in the order the (String, String) signature expects.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_load_Ljava_lang_String_Ljava_lang_String_, new JValue(native_p0), new JValue(native_p1));
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "load", "(Ljava/lang/String;Ljava/lang/String;)V"), new JValue(native_p0), new JValue(native_p1));
            // Both references are deleted after the call, so one Load uses two references and
            // releases two.
            JNIEnv.DeleteLocalRef(native_p0);
            JNIEnv.DeleteLocalRef(native_p1);
        }

        /// <summary>
        /// Callback delegate for loadAppFromManifest(String, String), cached once created.
        /// </summary>
        static Delegate cb_loadAppFromManifest_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_LoadAppFromManifest… for registration with Java.
        /// </summary>
        static Delegate GetLoadAppFromManifest_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_loadAppFromManifest_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_loadAppFromManifest_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_LoadAppFromManifest_Ljava_lang_String_Ljava_lang_String_);
            return cb_loadAppFromManifest_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Copies both incoming Java strings into managed strings, then calls the managed method.
        /// </summary>
        static void n_LoadAppFromManifest_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.LoadAppFromManifest(p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for loadAppFromManifest, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_loadAppFromManifest_Ljava_lang_String_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='loadAppFromManifest' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
        [Register("loadAppFromManifest", "(Ljava/lang/String;Ljava/lang/String;)V", "GetLoadAppFromManifest_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void LoadAppFromManifest(string p0, string p1)
        {
            // Looked up once from class_ref.
            if (id_loadAppFromManifest_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_loadAppFromManifest_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "loadAppFromManifest", "(Ljava/lang/String;Ljava/lang/String;)V");
            // Two Java string references are created here and released below after the call.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            // Same dispatch rule as Load, with the first string before the second.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_loadAppFromManifest_Ljava_lang_String_Ljava_lang_String_, new JValue(native_p0), new JValue(native_p1));
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "loadAppFromManifest", "(Ljava/lang/String;Ljava/lang/String;)V"), new JValue(native_p0), new JValue(native_p1));
            // Frees both string references in creation order.
            JNIEnv.DeleteLocalRef(native_p0);
            JNIEnv.DeleteLocalRef(native_p1);
        }

        /// <summary>
        /// Callback delegate for onActivityResult(int, int, Intent), cached once created.
        /// </summary>
        static Delegate cb_onActivityResult_IILandroid_content_Intent_;
#pragma warning disable 0169
        /// <summary>
        /// The Action type spells out two int parameters and one reference, matching the signature
        /// (IILandroid/content/Intent;)V.
        /// </summary>
        static Delegate GetOnActivityResult_IILandroid_content_Intent_Handler()
        {
            if (cb_onActivityResult_IILandroid_content_Intent_ == null)
                cb_onActivityResult_IILandroid_content_Intent_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int, int, IntPtr>)n_OnActivityResult_IILandroid_content_Intent_);
            return cb_onActivityResult_IILandroid_content_Intent_;
        }

        /// <summary>
        /// The ints arrive as plain values; only the Intent reference is wrapped before the managed
        /// method runs.
        /// </summary>
        static void n_OnActivityResult_IILandroid_content_Intent_(IntPtr jnienv, IntPtr native__this, int p0, int p1, IntPtr native_p2)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Intent p2 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent>(native_p2, JniHandleOwnership.DoNotTransfer);
            __this.OnActivityResult(p0, p1, p2);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for onActivityResult, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_onActivityResult_IILandroid_content_Intent_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='onActivityResult' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='android.content.Intent']]"
        [Register("onActivityResult", "(IILandroid/content/Intent;)V", "GetOnActivityResult_IILandroid_content_Intent_Handler")]
        public virtual unsafe void OnActivityResult(int p0, int p1, global::Android.Content.Intent p2)
        {
            // Looked up from class_ref on the first call.
            if (id_onActivityResult_IILandroid_content_Intent_ == IntPtr.Zero)
                id_onActivityResult_IILandroid_content_Intent_ = JNIEnv.GetMethodID(class_ref, "onActivityResult", "(IILandroid/content/Intent;)V");
            // The two ints and the Intent are passed as JValues in signature order; a null Intent
            // goes as a null reference.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_onActivityResult_IILandroid_content_Intent_, new JValue(p0), new JValue(p1), new JValue(p2));
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "onActivityResult", "(IILandroid/content/Intent;)V"), new JValue(p0), new JValue(p1), new JValue(p2));
        }

        /// <summary>
        /// Callback delegate for onDestroy, cached once created.
        /// </summary>
        static Delegate cb_onDestroy;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_OnDestroy as a no-argument Action.
        /// </summary>
        static Delegate GetOnDestroyHandler()
        {
            if (cb_onDestroy == null)
                cb_onDestroy = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_OnDestroy);
            return cb_onDestroy;
        }

        /// <summary>
        /// Resolves the peer and calls the possibly overridden OnDestroy.
        /// </summary>
        static void n_OnDestroy(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnDestroy();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for onDestroy, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_onDestroy;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='onDestroy' and count(parameter)=0]"
        [Register("onDestroy", "()V", "GetOnDestroyHandler")]
        public virtual unsafe void OnDestroy()
        {
            // Looked up once from class_ref.
            if (id_onDestroy == IntPtr.Zero)
                id_onDestroy = JNIEnv.GetMethodID(class_ref, "onDestroy", "()V");
            // Nonvirtual on ThresholdClass when subclassed, so base.OnDestroy from an override
            // reaches Java's own implementation.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_onDestroy);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "onDestroy", "()V"));
        }

        /// <summary>
        /// Callback delegate for onHide, cached once created.
        /// </summary>
        static Delegate cb_onHide;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_OnHide as a no-argument Action.
        /// </summary>
        static Delegate GetOnHideHandler()
        {
            if (cb_onHide == null)
                cb_onHide = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_OnHide);
            return cb_onHide;
        }

        /// <summary>
        /// Resolves the peer and calls the possibly overridden OnHide.
        /// </summary>
        static void n_OnHide(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnHide();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for onHide, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_onHide;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='onHide' and count(parameter)=0]"
        [Register("onHide", "()V", "GetOnHideHandler")]
        public virtual unsafe void OnHide()
        {
            // Looked up once from class_ref.
            if (id_onHide == IntPtr.Zero)
                id_onHide = JNIEnv.GetMethodID(class_ref, "onHide", "()V");
            // Virtual or nonvirtual by the same exact-type test as every other member.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_onHide);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "onHide", "()V"));
        }

        /// <summary>
        /// Callback delegate for onNewIntent(Intent), cached once created.
        /// </summary>
        static Delegate cb_onNewIntent_Landroid_content_Intent_;
#pragma warning disable 0169
        /// <summary>
        /// A Func returning bool, because the Java method returns a boolean.
        /// </summary>
        static Delegate GetOnNewIntent_Landroid_content_Intent_Handler()
        {
            if (cb_onNewIntent_Landroid_content_Intent_ == null)
                cb_onNewIntent_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, bool>)n_OnNewIntent_Landroid_content_Intent_);
            return cb_onNewIntent_Landroid_content_Intent_;
        }

        /// <summary>
        /// Wraps the Intent reference without owning it and returns the managed result as the
        /// jboolean for Java.
        /// </summary>
        static bool n_OnNewIntent_Landroid_content_Intent_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent>(native_p0, JniHandleOwnership.DoNotTransfer);
            return __this.OnNewIntent(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for onNewIntent, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_onNewIntent_Landroid_content_Intent_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='onNewIntent' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
        [Register("onNewIntent", "(Landroid/content/Intent;)Z", "GetOnNewIntent_Landroid_content_Intent_Handler")]
        public virtual unsafe bool OnNewIntent(global::Android.Content.Intent p0)
        {
            // Looked up once from class_ref.
            if (id_onNewIntent_Landroid_content_Intent_ == IntPtr.Zero)
                id_onNewIntent_Landroid_content_Intent_ = JNIEnv.GetMethodID(class_ref, "onNewIntent", "(Landroid/content/Intent;)Z");
            // The Boolean call variants give the Java result back directly in either branch.
            if (GetType() == ThresholdType)
                return JNIEnv.CallBooleanMethod(Handle, id_onNewIntent_Landroid_content_Intent_, new JValue(p0));
            else
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "onNewIntent", "(Landroid/content/Intent;)Z"), new JValue(p0));
        }

        /// <summary>
        /// Callback delegate for onShow, cached once created.
        /// </summary>
        static Delegate cb_onShow;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_OnShow as a no-argument Action.
        /// </summary>
        static Delegate GetOnShowHandler()
        {
            if (cb_onShow == null)
                cb_onShow = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_OnShow);
            return cb_onShow;
        }

        /// <summary>
        /// Resolves the peer and calls the possibly overridden OnShow.
        /// </summary>
        static void n_OnShow(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnShow();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for onShow, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_onShow;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='onShow' and count(parameter)=0]"
        [Register("onShow", "()V", "GetOnShowHandler")]
        public virtual unsafe void OnShow()
        {
            // Looked up once from class_ref.
            if (id_onShow == IntPtr.Zero)
                id_onShow = JNIEnv.GetMethodID(class_ref, "onShow", "()V");
            // No arguments, so nothing is created or released around the call.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_onShow);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "onShow", "()V"));
        }

        /// <summary>
        /// Callback delegate for pauseTimers, cached once created.
        /// </summary>
        static Delegate cb_pauseTimers;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_PauseTimers as a no-argument Action.
        /// </summary>
        static Delegate GetPauseTimersHandler()
        {
            if (cb_pauseTimers == null)
                cb_pauseTimers = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_PauseTimers);
            return cb_pauseTimers;
        }

        /// <summary>
        /// Resolves the peer and calls the possibly overridden PauseTimers.
        /// </summary>
        static void n_PauseTimers(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.PauseTimers();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for pauseTimers, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_pauseTimers;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='pauseTimers' and count(parameter)=0]"
        [Register("pauseTimers", "()V", "GetPauseTimersHandler")]
        public virtual unsafe void PauseTimers()
        {
            // Looked up once from class_ref.
            if (id_pauseTimers == IntPtr.Zero)
                id_pauseTimers = JNIEnv.GetMethodID(class_ref, "pauseTimers", "()V");
            // Same exact-type dispatch; ResumeTimers below follows the same pattern.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_pauseTimers);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "pauseTimers", "()V"));
        }

        // Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/field[@name='RELOAD_IGNORE_CACHE']"
        [Register("RELOAD_IGNORE_CACHE")]
        public const int ReloadIgnoreCache = 1;

        // Metadata.xml XPath field reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/field[@name='RELOAD_NORMAL']"
        [Register("RELOAD_NORMAL")]
        public const int ReloadNormal = 0;

        /// <summary>
        /// Callback delegate for reload(int), cached once created.
        /// </summary>
        static Delegate cb_reload_I;
#pragma warning disable 0169
        static Delegate GetReload_IHandler()
        {
            if (cb_reload_I == null)
                cb_reload_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_Reload_I);
            return cb_reload_I;
        }

        /// <summary>
        /// The mode arrives as a plain int and goes to the managed Reload unchanged.
        /// </summary>
        static void n_Reload_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Reload(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for reload, cached for the exact-type branch; the ReloadNormal (0) and
        /// ReloadIgnoreCache (1) constants mirror Java fields.
        /// </summary>
        static IntPtr id_reload_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='reload' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register("reload", "(I)V", "GetReload_IHandler")]
        public virtual unsafe void Reload(int p0)
        {
            // Looked up once from class_ref.
            if (id_reload_I == IntPtr.Zero)
                id_reload_I = JNIEnv.GetMethodID(class_ref, "reload", "(I)V");
            // The int is forwarded without range checking, so Reload(ReloadIgnoreCache) sends 1
            // and any other value reaches Java as given.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_reload_I, new JValue(p0));
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "reload", "(I)V"), new JValue(p0));
        }

        /// <summary>
        /// Callback delegate for restoreState(Bundle), cached once created.
        /// </summary>
        static Delegate cb_restoreState_Landroid_os_Bundle_;
#pragma warning disable 0169
        /// <summary>
        /// A Func returning bool, matching the Z return in the Java signature.
        /// </summary>
        static Delegate GetRestoreState_Landroid_os_Bundle_Handler()
        {
            if (cb_restoreState_Landroid_os_Bundle_ == null)
                cb_restoreState_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, bool>)n_RestoreState_Landroid_os_Bundle_);
            return cb_restoreState_Landroid_os_Bundle_;
        }

        /// <summary>
        /// Wraps the Bundle reference without owning it and returns the managed bool to Java.
        /// </summary>
        static bool n_RestoreState_Landroid_os_Bundle_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.OS.Bundle p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle>(native_p0, JniHandleOwnership.DoNotTransfer);
            return __this.RestoreState(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for restoreState, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_restoreState_Landroid_os_Bundle_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='restoreState' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
        [Register("restoreState", "(Landroid/os/Bundle;)Z", "GetRestoreState_Landroid_os_Bundle_Handler")]
        public virtual unsafe bool RestoreState(global::Android.OS.Bundle p0)
        {
            // Looked up once from class_ref.
            if (id_restoreState_Landroid_os_Bundle_ == IntPtr.Zero)
                id_restoreState_Landroid_os_Bundle_ = JNIEnv.GetMethodID(class_ref, "restoreState", "(Landroid/os/Bundle;)Z");
            // Returns Java's boolean result directly; the Bundle passes as an object reference.
            if (GetType() == ThresholdType)
                return JNIEnv.CallBooleanMethod(Handle, id_restoreState_Landroid_os_Bundle_, new JValue(p0));
            else
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "restoreState", "(Landroid/os/Bundle;)Z"), new JValue(p0));
        }

        /// <summary>
        /// Callback delegate for resumeTimers, cached once created.
        /// </summary>
        static Delegate cb_resumeTimers;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_ResumeTimers as a no-argument Action.
        /// </summary>
        static Delegate GetResumeTimersHandler()
        {
            if (cb_resumeTimers == null)
                cb_resumeTimers = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_ResumeTimers);
            return cb_resumeTimers;
        }

        /// <summary>
        /// Resolves the peer and calls the possibly overridden ResumeTimers.
        /// </summary>
        static void n_ResumeTimers(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ResumeTimers();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for resumeTimers, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_resumeTimers;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='resumeTimers' and count(parameter)=0]"
        [Register("resumeTimers", "()V", "GetResumeTimersHandler")]
        public virtual unsafe void ResumeTimers()
        {
            // Looked up once from class_ref.
            if (id_resumeTimers == IntPtr.Zero)
                id_resumeTimers = JNIEnv.GetMethodID(class_ref, "resumeTimers", "()V");
            // Same exact-type dispatch as PauseTimers.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_resumeTimers);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "resumeTimers", "()V"));
        }

        /// <summary>
        /// Callback delegate for saveState(Bundle), cached once created.
        /// </summary>
        static Delegate cb_saveState_Landroid_os_Bundle_;
#pragma warning disable 0169
        /// <summary>
        /// A Func returning bool, matching the Z return in the Java signature.
        /// </summary>
        static Delegate GetSaveState_Landroid_os_Bundle_Handler()
        {
            if (cb_saveState_Landroid_os_Bundle_ == null)
                cb_saveState_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, bool>)n_SaveState_Landroid_os_Bundle_);
            return cb_saveState_Landroid_os_Bundle_;
        }

        /// <summary>
        /// Wraps the Bundle reference without owning it and returns the managed result to Java.
        /// </summary>
        static bool n_SaveState_Landroid_os_Bundle_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.OS.Bundle p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle>(native_p0, JniHandleOwnership.DoNotTransfer);
            return __this.SaveState(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for saveState, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_saveState_Landroid_os_Bundle_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='saveState' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
        [Register("saveState", "(Landroid/os/Bundle;)Z", "GetSaveState_Landroid_os_Bundle_Handler")]
        public virtual unsafe bool SaveState(global::Android.OS.Bundle p0)
        {
            // Looked up once from class_ref.
            if (id_saveState_Landroid_os_Bundle_ == IntPtr.Zero)
                id_saveState_Landroid_os_Bundle_ = JNIEnv.GetMethodID(class_ref, "saveState", "(Landroid/os/Bundle;)Z");
            // The Bundle is passed as a Java object reference; Java's boolean result comes back
            // unchanged.
            if (GetType() == ThresholdType)
                return JNIEnv.CallBooleanMethod(Handle, id_saveState_Landroid_os_Bundle_, new JValue(p0));
            else
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "saveState", "(Landroid/os/Bundle;)Z"), new JValue(p0));
        }

        /// <summary>
        /// Callback delegate for setNetworkAvailable(boolean), cached once created.
        /// </summary>
        static Delegate cb_setNetworkAvailable_Z;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_SetNetworkAvailable_Z, taking the boolean as a plain value.
        /// </summary>
        static Delegate GetSetNetworkAvailable_ZHandler()
        {
            if (cb_setNetworkAvailable_Z == null)
                cb_setNetworkAvailable_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetNetworkAvailable_Z);
            return cb_setNetworkAvailable_Z;
        }

        /// <summary>
        /// Resolves the peer and forwards the boolean to the managed method.
        /// </summary>
        static void n_SetNetworkAvailable_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetNetworkAvailable(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for setNetworkAvailable, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_setNetworkAvailable_Z;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='setNetworkAvailable' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register("setNetworkAvailable", "(Z)V", "GetSetNetworkAvailable_ZHandler")]
        public virtual unsafe void SetNetworkAvailable(bool p0)
        {
            // Looked up once from class_ref.
            if (id_setNetworkAvailable_Z == IntPtr.Zero)
                id_setNetworkAvailable_Z = JNIEnv.GetMethodID(class_ref, "setNetworkAvailable", "(Z)V");
            // The bool travels as a jboolean in a JValue; no references are created.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setNetworkAvailable_Z, new JValue(p0));
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setNetworkAvailable", "(Z)V"), new JValue(p0));
        }

        /// <summary>
        /// Callback delegate for setResourceClient(XWalkResourceClient), cached once created.
        /// </summary>
        static Delegate cb_setResourceClient_Lorg_xwalk_core_XWalkResourceClient_;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_SetResourceClient… as an Action with one reference argument.
        /// </summary>
        static Delegate GetSetResourceClient_Lorg_xwalk_core_XWalkResourceClient_Handler()
        {
            if (cb_setResourceClient_Lorg_xwalk_core_XWalkResourceClient_ == null)
                cb_setResourceClient_Lorg_xwalk_core_XWalkResourceClient_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetResourceClient_Lorg_xwalk_core_XWalkResourceClient_);
            return cb_setResourceClient_Lorg_xwalk_core_XWalkResourceClient_;
        }

        /// <summary>
        /// Wraps the incoming client reference as XWalkResourceClient without owning it, then calls
        /// the managed method.
        /// </summary>
        static void n_SetResourceClient_Lorg_xwalk_core_XWalkResourceClient_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Xwalk.Core.XWalkResourceClient p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkResourceClient>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetResourceClient(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for setResourceClient, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_setResourceClient_Lorg_xwalk_core_XWalkResourceClient_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='setResourceClient' and count(parameter)=1 and parameter[1][@type='org.xwalk.core.XWalkResourceClient']]"
        [Register("setResourceClient", "(Lorg/xwalk/core/XWalkResourceClient;)V", "GetSetResourceClient_Lorg_xwalk_core_XWalkResourceClient_Handler")]
        public virtual unsafe void SetResourceClient(global::Org.Xwalk.Core.XWalkResourceClient p0)
        {
            // Looked up once from class_ref; the signature names the Java class
            // org/xwalk/core/XWalkResourceClient.
            if (id_setResourceClient_Lorg_xwalk_core_XWalkResourceClient_ == IntPtr.Zero)
                id_setResourceClient_Lorg_xwalk_core_XWalkResourceClient_ = JNIEnv.GetMethodID(class_ref, "setResourceClient", "(Lorg/xwalk/core/XWalkResourceClient;)V");
            // The client wrapper's Java object is passed in a JValue, so the Java side receives
            // the same object.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setResourceClient_Lorg_xwalk_core_XWalkResourceClient_, new JValue(p0));
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setResourceClient", "(Lorg/xwalk/core/XWalkResourceClient;)V"), new JValue(p0));
        }

        /// <summary>
        /// Callback delegate for setUIClient(XWalkUIClient), cached once created.
        /// </summary>
        static Delegate cb_setUIClient_Lorg_xwalk_core_XWalkUIClient_;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_SetUIClient… as an Action with one reference argument.
        /// </summary>
        static Delegate GetSetUIClient_Lorg_xwalk_core_XWalkUIClient_Handler()
        {
            if (cb_setUIClient_Lorg_xwalk_core_XWalkUIClient_ == null)
                cb_setUIClient_Lorg_xwalk_core_XWalkUIClient_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetUIClient_Lorg_xwalk_core_XWalkUIClient_);
            return cb_setUIClient_Lorg_xwalk_core_XWalkUIClient_;
        }

        /// <summary>
        /// Wraps the incoming client reference as XWalkUIClient without owning it, then calls the
        /// managed method.
        /// </summary>
        static void n_SetUIClient_Lorg_xwalk_core_XWalkUIClient_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Org.Xwalk.Core.XWalkUIClient p0 = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkUIClient>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetUIClient(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for setUIClient, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_setUIClient_Lorg_xwalk_core_XWalkUIClient_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='setUIClient' and count(parameter)=1 and parameter[1][@type='org.xwalk.core.XWalkUIClient']]"
        [Register("setUIClient", "(Lorg/xwalk/core/XWalkUIClient;)V", "GetSetUIClient_Lorg_xwalk_core_XWalkUIClient_Handler")]
        public virtual unsafe void SetUIClient(global::Org.Xwalk.Core.XWalkUIClient p0)
        {
            // Looked up once from class_ref.
            if (id_setUIClient_Lorg_xwalk_core_XWalkUIClient_ == IntPtr.Zero)
                id_setUIClient_Lorg_xwalk_core_XWalkUIClient_ = JNIEnv.GetMethodID(class_ref, "setUIClient", "(Lorg/xwalk/core/XWalkUIClient;)V");
            // Passes the client's Java object in either branch, with the same dispatch rule as
            // SetResourceClient.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setUIClient_Lorg_xwalk_core_XWalkUIClient_, new JValue(p0));
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setUIClient", "(Lorg/xwalk/core/XWalkUIClient;)V"), new JValue(p0));
        }

        /// <summary>
        /// Callback delegate for setUserAgentString(String), cached once created.
        /// </summary>
        static Delegate cb_setUserAgentString_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_SetUserAgentString… as an Action with one string reference.
        /// </summary>
        static Delegate GetSetUserAgentString_Ljava_lang_String_Handler()
        {
            if (cb_setUserAgentString_Ljava_lang_String_ == null)
                cb_setUserAgentString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_SetUserAgentString_Ljava_lang_String_);
            return cb_setUserAgentString_Ljava_lang_String_;
        }

        /// <summary>
        /// Copies the Java string into a managed string without owning the reference, then calls
        /// the managed method.
        /// </summary>
        static void n_SetUserAgentString_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetUserAgentString(p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for setUserAgentString, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_setUserAgentString_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='setUserAgentString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("setUserAgentString", "(Ljava/lang/String;)V", "GetSetUserAgentString_Ljava_lang_String_Handler")]
        public virtual unsafe void SetUserAgentString(string p0)
        {
            // Looked up once from class_ref.
            if (id_setUserAgentString_Ljava_lang_String_ == IntPtr.Zero)
                id_setUserAgentString_Ljava_lang_String_ = JNIEnv.GetMethodID(class_ref, "setUserAgentString", "(Ljava/lang/String;)V");
            // The user-agent string needs a Java local reference for the call.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            // Virtual call for a plain XWalkView, nonvirtual on ThresholdClass for a subclass.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setUserAgentString_Ljava_lang_String_, new JValue(native_p0));
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setUserAgentString", "(Ljava/lang/String;)V"), new JValue(native_p0));
            // Releases the one string reference made above.
            JNIEnv.DeleteLocalRef(native_p0);
        }

        /// <summary>
        /// Callback delegate for stopLoading, cached once created.
        /// </summary>
        static Delegate cb_stopLoading;
#pragma warning disable 0169
        /// <summary>
        /// Lazily wraps n_StopLoading as a no-argument Action.
        /// </summary>
        static Delegate GetStopLoadingHandler()
        {
            if (cb_stopLoading == null)
                cb_stopLoading = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_StopLoading);
            return cb_stopLoading;
        }

        /// <summary>
        /// Resolves the peer and calls the possibly overridden StopLoading.
        /// </summary>
        static void n_StopLoading(IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Xwalk.Core.XWalkView __this = global::Java.Lang.Object.GetObject<global::Org.Xwalk.Core.XWalkView>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.StopLoading();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for stopLoading, cached for the exact-type branch.
        /// </summary>
        static IntPtr id_stopLoading;
        // Metadata.xml XPath method reference: path="/api/package[@name='org.xwalk.core']/class[@name='XWalkView']/method[@name='stopLoading' and count(parameter)=0]"
        [Register("stopLoading", "()V", "GetStopLoadingHandler")]
        public virtual unsafe void StopLoading()
        {
            // Looked up once from class_ref.
            if (id_stopLoading == IntPtr.Zero)
                id_stopLoading = JNIEnv.GetMethodID(class_ref, "stopLoading", "()V");
            // Like every member, this calls virtually only when the runtime type is exactly
            // XWalkView and otherwise goes through ThresholdClass.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_stopLoading);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "stopLoading", "()V"));
        }
    }
}
