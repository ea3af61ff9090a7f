using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace FileTransfer
{
	[DebuggerNonUserCode]
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal sealed class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal static Bitmap BusyImage
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("busy", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap donate
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("donate", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static UnmanagedMemoryStream DoneSound
		{
			get
			{
				return Resources.ResourceManager.GetStream("done", Resources.resourceCulture);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return Resources.resourceCulture;
			}
			set
			{
				Resources.resourceCulture = value;
			}
		}

		internal static Bitmap ic_america
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("ic_america", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap IconAustralia
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("ic_au", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap IconBrazil
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("ic_br", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap IconCanada
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("ic_ca", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap IconChina
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("ic_cn", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap IconChinaTaiwan
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("ic_cn_tw", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap ic_dot
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("ic_dot", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap ic_global
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("ic_global", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap IconJapan
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("ic_jp", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap ic_new
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("ic_new", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap ic_smartphone
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("ic_smartphone", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap ic_tablet
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("ic_tablet", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap IconTaiwan
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("ic_tw", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Bitmap IconUnitedStates
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("ic_us", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static Icon AppIcon
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("icon", Resources.resourceCulture);
				return (Icon)@object;
			}
		}

		internal static Bitmap IdleImage
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("idle", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(Resources.resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("A.\u0012\u0002", typeof(Resources).Assembly);
					Resources.resourceMan = resourceManager;
				}
				return Resources.resourceMan;
			}
		}

		internal static Bitmap stripbg
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("stripbg", Resources.resourceCulture);
				return (Bitmap)@object;
			}
		}

		internal static byte[] xfutil
		{
			get
			{
				object @object = Resources.ResourceManager.GetObject("xfutil", Resources.resourceCulture);
				return (byte[])@object;
			}
		}

		internal Resources()
		{
		}
	}
}
