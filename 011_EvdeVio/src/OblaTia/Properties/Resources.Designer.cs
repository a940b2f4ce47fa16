namespace OblaTia.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OblaTia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static System.Drawing.Bitmap Clear {
            get {
                object obj = ResourceManager.GetObject("Clear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Delete16x16 {
            get {
                object obj = ResourceManager.GetObject("Delete16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap helix {
            get {
                object obj = ResourceManager.GetObject("helix", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap HelixH {
            get {
                object obj = ResourceManager.GetObject("HelixH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap inOrout {
            get {
                object obj = ResourceManager.GetObject("inOrout", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap InOut {
            get {
                object obj = ResourceManager.GetObject("InOut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap inout填充16 {
            get {
                object obj = ResourceManager.GetObject("inout填充16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Line_Hatch {
            get {
                object obj = ResourceManager.GetObject("Line Hatch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap linehatch {
            get {
                object obj = ResourceManager.GetObject("linehatch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Lock {
            get {
                object obj = ResourceManager.GetObject("Lock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Offset_ {
            get {
                object obj = ResourceManager.GetObject("Offset ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap offsethatch {
            get {
                object obj = ResourceManager.GetObject("offsethatch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Unlock {
            get {
                object obj = ResourceManager.GetObject("Unlock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap xy1 {
            get {
                object obj = ResourceManager.GetObject("xy1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap xy2 {
            get {
                object obj = ResourceManager.GetObject("xy2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap xy3 {
            get {
                object obj = ResourceManager.GetObject("xy3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap xy4 {
            get {
                object obj = ResourceManager.GetObject("xy4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap xy5 {
            get {
                object obj = ResourceManager.GetObject("xy5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap xy6 {
            get {
                object obj = ResourceManager.GetObject("xy6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap xy7 {
            get {
                object obj = ResourceManager.GetObject("xy7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap xy8 {
            get {
                object obj = ResourceManager.GetObject("xy8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 偏移填充 {
            get {
                object obj = ResourceManager.GetObject("偏移填充", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 偏移填充1 {
            get {
                object obj = ResourceManager.GetObject("偏移填充1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 偏置填充16 {
            get {
                object obj = ResourceManager.GetObject("偏置填充16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 单向填充 {
            get {
                object obj = ResourceManager.GetObject("单向填充", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 单向填充1 {
            get {
                object obj = ResourceManager.GetObject("单向填充1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 填充三次 {
            get {
                object obj = ResourceManager.GetObject("填充三次", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 填充两次 {
            get {
                object obj = ResourceManager.GetObject("填充两次", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 正方形 {
            get {
                object obj = ResourceManager.GetObject("正方形", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 正方形1 {
            get {
                object obj = ResourceManager.GetObject("正方形1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 正方形11 {
            get {
                object obj = ResourceManager.GetObject("正方形11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 正方形2 {
            get {
                object obj = ResourceManager.GetObject("正方形2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 线填充 {
            get {
                object obj = ResourceManager.GetObject("线填充", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 线填充16 {
            get {
                object obj = ResourceManager.GetObject("线填充16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 蛇形填充__2_ {
            get {
                object obj = ResourceManager.GetObject("蛇形填充 (2)", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 蛇形连接填充 {
            get {
                object obj = ResourceManager.GetObject("蛇形连接填充", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 蛇形连接填充1 {
            get {
                object obj = ResourceManager.GetObject("蛇形连接填充1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 螺旋填充16 {
            get {
                object obj = ResourceManager.GetObject("螺旋填充16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
