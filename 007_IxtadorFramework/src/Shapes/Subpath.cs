namespace Ixtador.Framework.Shapes {
    using System.Drawing.Drawing2D;
    using Ixtador.Framework.Math;
    using Ixtador.Framework.Util;
    using System;
    using System.IO;

    /// <summary>
    /// 図形を構成する部分的な形状(線分/円弧/Spline曲線)を表す、抽象クラスです。
    /// 図形を構成する部分的な図形を扱うため、その意味を込めてサブパスと呼んでいます。
    /// </summary>
    /// <remarks>
    /// サブパスは、その単位のみでは図形として完成しません。
    /// 開始点・終了点の情報がないためです。始点とつながって初めて図形として完成します。
    /// <para>
    /// サブパスとは、線分/円弧/Spline曲線のことを示す便宜上の用語です。
    /// パスは、データ構造内で使用している呼称のため、サブパスと呼んでいます。
    /// その他の名前では、単に図形や線分、セグメントと 呼んでいます。
    /// </para>
    /// </remarks>
    [Serializable]
    public abstract class Subpath {
        #region Fields
        /// <summary>
        /// サブパスの種類です。図形の種類ではなく、断片の種類です。
        /// </summary>
        private SubpathType subPathType;
        #endregion
        #region Properties
        /// <summary>
        /// [Getter] 終点座標を取得します。このサブパスを構成する図形の終点座標を取得します。
        /// 抽象メソッドではこの項目を実装できないため、抽象プロパティにしています。
        /// </summary>
        public abstract IxtadorPoint SubpathEndPoint { get; }
        /// <summary>
        /// サブパスの種類です。図形の種類ではなく、断片の種類です。
        /// 図形(Line、Circle、Spline)にサブパスを足して図形が完成するので、図形自身の種類とサブパスの種類は
        /// 共通のため、同じ列挙体を使用しています。
        /// </summary>
        public SubpathType SubpathType {
            get {
                return this.subPathType;
            }
            // The type is stored independently of the concrete subclass; SetShape is where a
            // subpath is switched to a different kind of shape, so keep both consistent when
            // changing either.
            set {
                this.subPathType = value;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// [Getter] 開始点をパラメータから受け取り、開始点を基に作成した図形を返却します。
        /// サブパスは、どの制御点から作られたものかを知らないため、使用側から開始点情報を受け取る必要があります。
        /// </summary>
        /// <param name="startPoint"></param>
        /// <returns>図形の参照</returns>
        public abstract IxtadorShape GetShape(IxtadorPoint startPoint);
        /// <summary>
        /// [Setter] 異なる種類の図形に乗り換える時に、パスの形状を変えずに種類だけ変更するために使う。
        /// 図形を更新するのが目的ではなく、キャストするために使用するメソッドです。
        /// サブパス(器)の中の図形を取り替えるために使用します。
        /// </summary>
        /// <param name="shape"></param>
        public abstract void SetShape(IxtadorShape shape);
        /// <summary>
        /// [Getter] 始点を受け取り、その点での方向を計算して返す。
        /// </summary>
        /// <param name="startPoint"></param>
        /// <returns></returns>
        public abstract float GetTangentDirectionAtEndPoint(IxtadorPoint startPoint);
        /// <summary>
        /// 自分自身のディープコピーを他として、参照を返します。
        /// </summary>
        /// <returns></returns>
        public abstract Subpath Clone();
        /// <summary>
        /// 指定されたdx,dyの量だけ相対移動をする。
        /// </summary>
        /// <param name="dx">X成分移動量</param>
        /// <param name="dy">Y成分移動量</param>
        public abstract void Move(float dx, float dy);
        /// <summary>
        /// パス上にある制御点を自古とした回転
        /// </summary>
        /// <param name="angle"></param>
        public abstract void Rotate(float angle);
        /// <summary>
        /// パス上にある制御点を自古とした回転
        /// </summary>
        /// <param name="angle"></param>
        public abstract void Rotate(float angle, IxtadorPoint refPoint);
        /// <summary>
        /// パス上にある制御点を自古とした拡大・縮小
        /// </summary>
        public abstract void Scale(float scaleFactor);
        /// <summary>
        /// パス上にある制御点を自古とした拡大・縮小
        /// </summary>
        public abstract void Scale(float scaleX, float scaleY);
        /// <summary>
        /// refPoint is the fixed point of the scaling; the overloads without it pick their own
        /// reference point on the path.
        /// </summary>
        public abstract void Scale(float scaleX, float scaleY, IxtadorPoint refPoint);
        /// <summary>
        /// サブパスのデータを含めて、保存します。
        /// </summary>
        /// <param name="writer"></param>
        public virtual void Serialize(BinaryWriter writer, float serializeVersion) {

        }
        /// <summary>
        /// Base reads nothing, so an override must read fields in exactly the order its Serialize
        /// override wrote them, branching on deserializeVersion wherever the written layout depends
        /// on the version.
        /// </summary>
        public virtual void Deserialize(BinaryReader reader, float deserializeVersion) {

        }
        #endregion
    }

}
