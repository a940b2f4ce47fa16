// The program's numbered message texts; the texts were not shipped, each key stands as its own text (EvdeVioResource.resx).
namespace JalraNex {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class EvdeVioResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal EvdeVioResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JalraNex.EvdeVioResource", typeof(EvdeVioResource).Assembly);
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
        
        internal static string _7 {
            get {
                return ResourceManager.GetString("_7", resourceCulture);
            }
        }
        
        internal static string _8 {
            get {
                return ResourceManager.GetString("_8", resourceCulture);
            }
        }
        
        internal static string _9 {
            get {
                return ResourceManager.GetString("_9", resourceCulture);
            }
        }
        
        internal static string _10 {
            get {
                return ResourceManager.GetString("_10", resourceCulture);
            }
        }
        
        internal static string _11 {
            get {
                return ResourceManager.GetString("_11", resourceCulture);
            }
        }
        
        internal static string _12 {
            get {
                return ResourceManager.GetString("_12", resourceCulture);
            }
        }
        
        internal static string _13 {
            get {
                return ResourceManager.GetString("_13", resourceCulture);
            }
        }
        
        internal static string _14 {
            get {
                return ResourceManager.GetString("_14", resourceCulture);
            }
        }
        
        internal static string _15 {
            get {
                return ResourceManager.GetString("_15", resourceCulture);
            }
        }
        
        internal static string _16 {
            get {
                return ResourceManager.GetString("_16", resourceCulture);
            }
        }
        
        internal static string _17 {
            get {
                return ResourceManager.GetString("_17", resourceCulture);
            }
        }
        
        internal static string _18 {
            get {
                return ResourceManager.GetString("_18", resourceCulture);
            }
        }
        
        internal static string _19 {
            get {
                return ResourceManager.GetString("_19", resourceCulture);
            }
        }
        
        internal static string _20 {
            get {
                return ResourceManager.GetString("_20", resourceCulture);
            }
        }
        
        internal static string _21 {
            get {
                return ResourceManager.GetString("_21", resourceCulture);
            }
        }
        
        internal static string _22 {
            get {
                return ResourceManager.GetString("_22", resourceCulture);
            }
        }
        
        internal static string _23 {
            get {
                return ResourceManager.GetString("_23", resourceCulture);
            }
        }
        
        internal static string _25 {
            get {
                return ResourceManager.GetString("_25", resourceCulture);
            }
        }
        
        internal static string _26 {
            get {
                return ResourceManager.GetString("_26", resourceCulture);
            }
        }
        
        internal static string _27 {
            get {
                return ResourceManager.GetString("_27", resourceCulture);
            }
        }
        
        internal static string _28 {
            get {
                return ResourceManager.GetString("_28", resourceCulture);
            }
        }
        
        internal static string _29 {
            get {
                return ResourceManager.GetString("_29", resourceCulture);
            }
        }
        
        internal static string _30 {
            get {
                return ResourceManager.GetString("_30", resourceCulture);
            }
        }
        
        internal static string _31 {
            get {
                return ResourceManager.GetString("_31", resourceCulture);
            }
        }
        
        internal static string _32 {
            get {
                return ResourceManager.GetString("_32", resourceCulture);
            }
        }
        
        internal static string _33 {
            get {
                return ResourceManager.GetString("_33", resourceCulture);
            }
        }
        
        internal static string _34 {
            get {
                return ResourceManager.GetString("_34", resourceCulture);
            }
        }
        
        internal static string _35 {
            get {
                return ResourceManager.GetString("_35", resourceCulture);
            }
        }
        
        internal static string _36 {
            get {
                return ResourceManager.GetString("_36", resourceCulture);
            }
        }
        
        internal static string _37 {
            get {
                return ResourceManager.GetString("_37", resourceCulture);
            }
        }
        
        internal static string _38 {
            get {
                return ResourceManager.GetString("_38", resourceCulture);
            }
        }
        
        internal static string _39 {
            get {
                return ResourceManager.GetString("_39", resourceCulture);
            }
        }
        
        internal static string _40 {
            get {
                return ResourceManager.GetString("_40", resourceCulture);
            }
        }
        
        internal static string _41 {
            get {
                return ResourceManager.GetString("_41", resourceCulture);
            }
        }
        
        internal static string _42 {
            get {
                return ResourceManager.GetString("_42", resourceCulture);
            }
        }
        
        internal static string _43 {
            get {
                return ResourceManager.GetString("_43", resourceCulture);
            }
        }
        
        internal static string _44 {
            get {
                return ResourceManager.GetString("_44", resourceCulture);
            }
        }
        
        internal static string _45 {
            get {
                return ResourceManager.GetString("_45", resourceCulture);
            }
        }
        
        internal static string _46 {
            get {
                return ResourceManager.GetString("_46", resourceCulture);
            }
        }
        
        internal static string _47 {
            get {
                return ResourceManager.GetString("_47", resourceCulture);
            }
        }
        
        internal static string _49 {
            get {
                return ResourceManager.GetString("_49", resourceCulture);
            }
        }
        
        internal static string _50 {
            get {
                return ResourceManager.GetString("_50", resourceCulture);
            }
        }
        
        internal static string _51 {
            get {
                return ResourceManager.GetString("_51", resourceCulture);
            }
        }
        
        internal static string _52 {
            get {
                return ResourceManager.GetString("_52", resourceCulture);
            }
        }
        
        internal static string _53 {
            get {
                return ResourceManager.GetString("_53", resourceCulture);
            }
        }
        
        internal static string _55 {
            get {
                return ResourceManager.GetString("_55", resourceCulture);
            }
        }
        
        internal static string _56 {
            get {
                return ResourceManager.GetString("_56", resourceCulture);
            }
        }
        
        internal static string _57 {
            get {
                return ResourceManager.GetString("_57", resourceCulture);
            }
        }
        
        internal static string _58 {
            get {
                return ResourceManager.GetString("_58", resourceCulture);
            }
        }
        
        internal static string _66 {
            get {
                return ResourceManager.GetString("_66", resourceCulture);
            }
        }
        
        internal static string _70 {
            get {
                return ResourceManager.GetString("_70", resourceCulture);
            }
        }
        
        internal static string _71 {
            get {
                return ResourceManager.GetString("_71", resourceCulture);
            }
        }
        
        internal static string _72 {
            get {
                return ResourceManager.GetString("_72", resourceCulture);
            }
        }
        
        internal static string _73 {
            get {
                return ResourceManager.GetString("_73", resourceCulture);
            }
        }
        
        internal static string _74 {
            get {
                return ResourceManager.GetString("_74", resourceCulture);
            }
        }
        
        internal static string _75 {
            get {
                return ResourceManager.GetString("_75", resourceCulture);
            }
        }
        
        internal static string _77 {
            get {
                return ResourceManager.GetString("_77", resourceCulture);
            }
        }
        
        internal static string _81 {
            get {
                return ResourceManager.GetString("_81", resourceCulture);
            }
        }
        
        internal static string _83 {
            get {
                return ResourceManager.GetString("_83", resourceCulture);
            }
        }
        
        internal static string _84 {
            get {
                return ResourceManager.GetString("_84", resourceCulture);
            }
        }
        
        internal static string _85 {
            get {
                return ResourceManager.GetString("_85", resourceCulture);
            }
        }
        
        internal static string _86 {
            get {
                return ResourceManager.GetString("_86", resourceCulture);
            }
        }
        
        internal static string _87 {
            get {
                return ResourceManager.GetString("_87", resourceCulture);
            }
        }
        
        internal static string _88 {
            get {
                return ResourceManager.GetString("_88", resourceCulture);
            }
        }
        
        internal static string _89 {
            get {
                return ResourceManager.GetString("_89", resourceCulture);
            }
        }
        
        internal static string _90 {
            get {
                return ResourceManager.GetString("_90", resourceCulture);
            }
        }
        
        internal static string _91 {
            get {
                return ResourceManager.GetString("_91", resourceCulture);
            }
        }
        
        internal static string _92 {
            get {
                return ResourceManager.GetString("_92", resourceCulture);
            }
        }
        
        internal static string _93 {
            get {
                return ResourceManager.GetString("_93", resourceCulture);
            }
        }
        
        internal static string _94 {
            get {
                return ResourceManager.GetString("_94", resourceCulture);
            }
        }
        
        internal static string _95 {
            get {
                return ResourceManager.GetString("_95", resourceCulture);
            }
        }
        
        internal static string _97 {
            get {
                return ResourceManager.GetString("_97", resourceCulture);
            }
        }
        
        internal static string _98 {
            get {
                return ResourceManager.GetString("_98", resourceCulture);
            }
        }
        
        internal static string _99 {
            get {
                return ResourceManager.GetString("_99", resourceCulture);
            }
        }
        
        internal static string _100 {
            get {
                return ResourceManager.GetString("_100", resourceCulture);
            }
        }
        
        internal static string _101 {
            get {
                return ResourceManager.GetString("_101", resourceCulture);
            }
        }
        
        internal static string _102 {
            get {
                return ResourceManager.GetString("_102", resourceCulture);
            }
        }
        
        internal static string _103 {
            get {
                return ResourceManager.GetString("_103", resourceCulture);
            }
        }
        
        internal static string _104 {
            get {
                return ResourceManager.GetString("_104", resourceCulture);
            }
        }
        
        internal static string _105 {
            get {
                return ResourceManager.GetString("_105", resourceCulture);
            }
        }
        
        internal static string _106 {
            get {
                return ResourceManager.GetString("_106", resourceCulture);
            }
        }
        
        internal static string _107 {
            get {
                return ResourceManager.GetString("_107", resourceCulture);
            }
        }
        
        internal static string _108 {
            get {
                return ResourceManager.GetString("_108", resourceCulture);
            }
        }
        
        internal static string _109 {
            get {
                return ResourceManager.GetString("_109", resourceCulture);
            }
        }
        
        internal static string _114 {
            get {
                return ResourceManager.GetString("_114", resourceCulture);
            }
        }
        
        internal static string _115 {
            get {
                return ResourceManager.GetString("_115", resourceCulture);
            }
        }
        
        internal static string _116 {
            get {
                return ResourceManager.GetString("_116", resourceCulture);
            }
        }
        
        internal static string _117 {
            get {
                return ResourceManager.GetString("_117", resourceCulture);
            }
        }
        
        internal static string _118 {
            get {
                return ResourceManager.GetString("_118", resourceCulture);
            }
        }
        
        internal static string _119 {
            get {
                return ResourceManager.GetString("_119", resourceCulture);
            }
        }
        
        internal static string _120 {
            get {
                return ResourceManager.GetString("_120", resourceCulture);
            }
        }
        
        internal static string _121 {
            get {
                return ResourceManager.GetString("_121", resourceCulture);
            }
        }
        
        internal static string _122 {
            get {
                return ResourceManager.GetString("_122", resourceCulture);
            }
        }
        
        internal static string _123 {
            get {
                return ResourceManager.GetString("_123", resourceCulture);
            }
        }
        
        internal static string _124 {
            get {
                return ResourceManager.GetString("_124", resourceCulture);
            }
        }
        
        internal static string _125 {
            get {
                return ResourceManager.GetString("_125", resourceCulture);
            }
        }
        
        internal static string _126 {
            get {
                return ResourceManager.GetString("_126", resourceCulture);
            }
        }
        
        internal static string _127 {
            get {
                return ResourceManager.GetString("_127", resourceCulture);
            }
        }
        
        internal static string _128 {
            get {
                return ResourceManager.GetString("_128", resourceCulture);
            }
        }
        
        internal static string _129 {
            get {
                return ResourceManager.GetString("_129", resourceCulture);
            }
        }
        
        internal static string _130 {
            get {
                return ResourceManager.GetString("_130", resourceCulture);
            }
        }
        
        internal static string CheckShapeNodeClick_1 {
            get {
                return ResourceManager.GetString("CheckShapeNodeClick_1", resourceCulture);
            }
        }
        
        internal static string CheckShapeNodeClick_2 {
            get {
                return ResourceManager.GetString("CheckShapeNodeClick_2", resourceCulture);
            }
        }
        
        internal static string Form1_markLaserParaApply {
            get {
                return ResourceManager.GetString("Form1_markLaserParaApply", resourceCulture);
            }
        }
        
        internal static string Form1_markLaserParaApply_1 {
            get {
                return ResourceManager.GetString("Form1_markLaserParaApply_1", resourceCulture);
            }
        }
        
    }
}
