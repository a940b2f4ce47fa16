namespace HM_PropertyGridView {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class PropertyResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal PropertyResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("HM_PropertyGridView.PropertyResource", typeof(PropertyResource).Assembly);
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
        
        internal static string _1 {
            get {
                return ResourceManager.GetString("_1", resourceCulture);
            }
        }
        
        internal static string _2 {
            get {
                return ResourceManager.GetString("_2", resourceCulture);
            }
        }
        
        internal static string _3 {
            get {
                return ResourceManager.GetString("_3", resourceCulture);
            }
        }
        
        internal static string LB_PositioningDatum_Element {
            get {
                return ResourceManager.GetString("LB_PositioningDatum_Element", resourceCulture);
            }
        }
        
        internal static string LB_PositioningDatum_Page {
            get {
                return ResourceManager.GetString("LB_PositioningDatum_Page", resourceCulture);
            }
        }
        
        internal static string MachinePosition {
            get {
                return ResourceManager.GetString("MachinePosition", resourceCulture);
            }
        }
        
        internal static string RelativePosition {
            get {
                return ResourceManager.GetString("RelativePosition", resourceCulture);
            }
        }
        
        internal static string _相对模式 {
            get {
                return ResourceManager.GetString("_相对模式", resourceCulture);
            }
        }
        
        internal static string _绝对模式 {
            get {
                return ResourceManager.GetString("_绝对模式", resourceCulture);
            }
        }
        
        internal static string _调用组合图形失败 {
            get {
                return ResourceManager.GetString("_调用组合图形失败", resourceCulture);
            }
        }
        
        internal static string 相对坐标 {
            get {
                return ResourceManager.GetString("相对坐标", resourceCulture);
            }
        }
        
        internal static string 相对坐标系 {
            get {
                return ResourceManager.GetString("相对坐标系", resourceCulture);
            }
        }
        
        internal static string 绝对坐标 {
            get {
                return ResourceManager.GetString("绝对坐标", resourceCulture);
            }
        }
        
        internal static string 绝对坐标系 {
            get {
                return ResourceManager.GetString("绝对坐标系", resourceCulture);
            }
        }
    }
}
