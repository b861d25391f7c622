/*
 * Provides typed access to images stored in the assembly's resources. One ResourceManager is
 * created on first use from a base name taken from the resource string table and the assembly that
 * defines ImageResources, then kept in a static field. Each image property looks up an object by a
 * key from the same string table, passes the shared Culture value, and casts the result to Bitmap
 * or Icon. Setting Culture changes the culture used by every later lookup, because no property
 * keeps a culture of its own.
 */
using System.Net.Sockets;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Text;
using System.ServiceModel;

namespace App
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ImageResources
    {
        /// <summary>
        /// Stays null until the ResourceManager getter first runs; after that, every call returns
        /// this same instance.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Culture handed to every image lookup; it is null until Culture is set.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal ImageResources() { }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The assembly comes from the ImageResources type handle, so resources are
                    // searched for in the assembly that defines this class.
                    global::System.Resources.ResourceManager x = NewResourceManager.Call(ResourceStrings.GetString(46487), TypeAssembly.Invoke(TypeGetTypeFromHandle.Call(typeof(ImageResources).TypeHandle)));
                    resourceMan = x;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            // Assigning here affects all later image reads, since each getter reads
            // resourceCulture at the moment it runs.
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap aw_big_logo
        {
            get
            {
                // The key comes from the resource string table, and the manager comes from
                // ImageResourcesResourceManager.Call() rather than from the field directly.
                object e = ResourceManagerGetObject.Invoke(ImageResourcesResourceManager.Call(), ResourceStrings.GetString(46558), resourceCulture);
                // A direct cast: a stored object of another type throws InvalidCastException,
                // while a null result comes back as null.
                return ((global::System.Drawing.Bitmap)(e));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static global::System.Drawing.Icon aw_icon
        {
            get
            {
                object e = ResourceManagerGetObject.Invoke(ImageResourcesResourceManager.Call(), ResourceStrings.GetString(46581), resourceCulture);
                // Uses the same lookup as the bitmap properties, but the stored object must be an
                // Icon for this cast to succeed.
                return ((global::System.Drawing.Icon)(e));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap aw_small_logo
        {
            get
            {
                object e = ResourceManagerGetObject.Invoke(ImageResourcesResourceManager.Call(), ResourceStrings.GetString(46596), resourceCulture);
                return ((global::System.Drawing.Bitmap)(e));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap choice_right_arrow
        {
            get
            {
                object e = ResourceManagerGetObject.Invoke(ImageResourcesResourceManager.Call(), ResourceStrings.GetString(46623), resourceCulture);
                return ((global::System.Drawing.Bitmap)(e));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap SMS_Example
        {
            get
            {
                object e = ResourceManagerGetObject.Invoke(ImageResourcesResourceManager.Call(), ResourceStrings.GetString(46660), resourceCulture);
                return ((global::System.Drawing.Bitmap)(e));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toast_gradient
        {
            get
            {
                object e = ResourceManagerGetObject.Invoke(ImageResourcesResourceManager.Call(), ResourceStrings.GetString(46683), resourceCulture);
                return ((global::System.Drawing.Bitmap)(e));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap toast_x
        {
            get
            {
                // Each read performs a new lookup; no image object is cached by this class.
                object e = ResourceManagerGetObject.Invoke(ImageResourcesResourceManager.Call(), ResourceStrings.GetString(46712), resourceCulture);
                return ((global::System.Drawing.Bitmap)(e));
            }
        }
    }
}
