// The program's ribbon images; the images were not shipped, each is the blank placeholder (Resources/blank.png).
namespace JalraNex.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JalraNex.Properties.Resources", typeof(Resources).Assembly);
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
        internal static System.Drawing.Bitmap DatabaseSqlServer {
            get {
                object obj = ResourceManager.GetObject("DatabaseSqlServer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap GroupColorModeSetting {
            get {
                object obj = ResourceManager.GetObject("GroupColorModeSetting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap User {
            get {
                object obj = ResourceManager.GetObject("User", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap fill2__2_ {
            get {
                object obj = ResourceManager.GetObject("fill2__2_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap inout填充 {
            get {
                object obj = ResourceManager.GetObject("inout填充", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap io输入16 {
            get {
                object obj = ResourceManager.GetObject("io输入16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap io输出16 {
            get {
                object obj = ResourceManager.GetObject("io输出16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap jingxiangx16 {
            get {
                object obj = ResourceManager.GetObject("jingxiangx16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap text {
            get {
                object obj = ResourceManager.GetObject("text", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap zoom_part {
            get {
                object obj = ResourceManager.GetObject("zoom_part", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 上分布 {
            get {
                object obj = ResourceManager.GetObject("上分布", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 上对齐 {
            get {
                object obj = ResourceManager.GetObject("上对齐", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 下分布 {
            get {
                object obj = ResourceManager.GetObject("下分布", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 下对齐 {
            get {
                object obj = ResourceManager.GetObject("下对齐", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 不封闭多边形16 {
            get {
                object obj = ResourceManager.GetObject("不封闭多边形16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 中心垂直分布 {
            get {
                object obj = ResourceManager.GetObject("中心垂直分布", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 中心垂直对齐 {
            get {
                object obj = ResourceManager.GetObject("中心垂直对齐", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 中心水平分布 {
            get {
                object obj = ResourceManager.GetObject("中心水平分布", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 中心水平对齐 {
            get {
                object obj = ResourceManager.GetObject("中心水平对齐", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 串口设置 {
            get {
                object obj = ResourceManager.GetObject("串口设置", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 位图16 {
            get {
                object obj = ResourceManager.GetObject("位图16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 使用说明书 {
            get {
                object obj = ResourceManager.GetObject("使用说明书", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 信号打标 {
            get {
                object obj = ResourceManager.GetObject("信号打标", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 修改用户密码 {
            get {
                object obj = ResourceManager.GetObject("修改用户密码", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 偏置填充 {
            get {
                object obj = ResourceManager.GetObject("偏置填充", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 全选16 {
            get {
                object obj = ResourceManager.GetObject("全选16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 关于 {
            get {
                object obj = ResourceManager.GetObject("关于", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 切换用户 {
            get {
                object obj = ResourceManager.GetObject("切换用户", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 删除用户 {
            get {
                object obj = ResourceManager.GetObject("删除用户", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 单文档脱机打标2 {
            get {
                object obj = ResourceManager.GetObject("单文档脱机打标2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 原点16 {
            get {
                object obj = ResourceManager.GetObject("原点16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 取消群组16 {
            get {
                object obj = ResourceManager.GetObject("取消群组16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 右分布 {
            get {
                object obj = ResourceManager.GetObject("右分布", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 右对齐 {
            get {
                object obj = ResourceManager.GetObject("右对齐", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 圆 {
            get {
                object obj = ResourceManager.GetObject("圆", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 圆形阵列 {
            get {
                object obj = ResourceManager.GetObject("圆形阵列", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 垂直间距 {
            get {
                object obj = ResourceManager.GetObject("垂直间距", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 多文档打标 {
            get {
                object obj = ResourceManager.GetObject("多文档打标", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 多文档脱机打标 {
            get {
                object obj = ResourceManager.GetObject("多文档脱机打标", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 导出PLT {
            get {
                object obj = ResourceManager.GetObject("导出PLT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 导出PLT1 {
            get {
                object obj = ResourceManager.GetObject("导出PLT1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 封闭多边形16 {
            get {
                object obj = ResourceManager.GetObject("封闭多边形16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 工作区观察2 {
            get {
                object obj = ResourceManager.GetObject("工作区观察2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 左分布 {
            get {
                object obj = ResourceManager.GetObject("左分布", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 左对齐 {
            get {
                object obj = ResourceManager.GetObject("左对齐", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 快速打标 {
            get {
                object obj = ResourceManager.GetObject("快速打标", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 打散16 {
            get {
                object obj = ResourceManager.GetObject("打散16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 打标 {
            get {
                object obj = ResourceManager.GetObject("打标", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 打标预览 {
            get {
                object obj = ResourceManager.GetObject("打标预览", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 数据库导入 {
            get {
                object obj = ResourceManager.GetObject("数据库导入", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 数据库查询 {
            get {
                object obj = ResourceManager.GetObject("数据库查询", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 数据库管理 {
            get {
                object obj = ResourceManager.GetObject("数据库管理", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 断开相机16 {
            get {
                object obj = ResourceManager.GetObject("断开相机16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 校正设置 {
            get {
                object obj = ResourceManager.GetObject("校正设置", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 椭圆 {
            get {
                object obj = ResourceManager.GetObject("椭圆", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 正多边形 {
            get {
                object obj = ResourceManager.GetObject("正多边形", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 水平间距 {
            get {
                object obj = ResourceManager.GetObject("水平间距", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 注册用户 {
            get {
                object obj = ResourceManager.GetObject("注册用户", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 注销登录 {
            get {
                object obj = ResourceManager.GetObject("注销登录", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 清除脱机数据 {
            get {
                object obj = ResourceManager.GetObject("清除脱机数据", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 灰度 {
            get {
                object obj = ResourceManager.GetObject("灰度", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 点 {
            get {
                object obj = ResourceManager.GetObject("点", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 烟草打标 {
            get {
                object obj = ResourceManager.GetObject("烟草打标", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 用户权限设置 {
            get {
                object obj = ResourceManager.GetObject("用户权限设置", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 相机 {
            get {
                object obj = ResourceManager.GetObject("相机", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 矢量16 {
            get {
                object obj = ResourceManager.GetObject("矢量16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 矩形16 {
            get {
                object obj = ResourceManager.GetObject("矩形16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 矩形阵列 {
            get {
                object obj = ResourceManager.GetObject("矩形阵列", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 移动到原点 {
            get {
                object obj = ResourceManager.GetObject("移动到原点", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 等宽度 {
            get {
                object obj = ResourceManager.GetObject("等宽度", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 等尺度 {
            get {
                object obj = ResourceManager.GetObject("等尺度", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 等待延迟16 {
            get {
                object obj = ResourceManager.GetObject("等待延迟16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 等高度 {
            get {
                object obj = ResourceManager.GetObject("等高度", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 线填充 {
            get {
                object obj = ResourceManager.GetObject("线填充", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 组合16 {
            get {
                object obj = ResourceManager.GetObject("组合16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 网格 {
            get {
                object obj = ResourceManager.GetObject("网格", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 网络设置 {
            get {
                object obj = ResourceManager.GetObject("网络设置", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 网络链接 {
            get {
                object obj = ResourceManager.GetObject("网络链接", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 群组16 {
            get {
                object obj = ResourceManager.GetObject("群组16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 翻转x {
            get {
                object obj = ResourceManager.GetObject("翻转x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 翻转x_161 {
            get {
                object obj = ResourceManager.GetObject("翻转x_161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 翻转y {
            get {
                object obj = ResourceManager.GetObject("翻转y", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 翻转y_161 {
            get {
                object obj = ResourceManager.GetObject("翻转y_161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 螺旋填充 {
            get {
                object obj = ResourceManager.GetObject("螺旋填充", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 螺旋线16 {
            get {
                object obj = ResourceManager.GetObject("螺旋线16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 视觉参数设216 {
            get {
                object obj = ResourceManager.GetObject("视觉参数设216", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 连接相机16 {
            get {
                object obj = ResourceManager.GetObject("连接相机16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 适应窗口 {
            get {
                object obj = ResourceManager.GetObject("适应窗口", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 逆时针16 {
            get {
                object obj = ResourceManager.GetObject("逆时针16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 镜像 {
            get {
                object obj = ResourceManager.GetObject("镜像", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 镜像y16 {
            get {
                object obj = ResourceManager.GetObject("镜像y16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 顺时针16 {
            get {
                object obj = ResourceManager.GetObject("顺时针16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap 飞行打标 {
            get {
                object obj = ResourceManager.GetObject("飞行打标", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
