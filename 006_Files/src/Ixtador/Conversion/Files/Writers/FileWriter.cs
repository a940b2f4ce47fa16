/*
 * Exports a shape document to a derived file format. Every public Write and WriteAsync overload
 * stores the scale and either the given document or a one-layer document built by PreWrite. It
 * then sets the output stream and runs DoWork, on the calling thread or on a new Thread. DoWork
 * switches the thread culture to en-US, calls the derived Initialize, loads the exclusion masks,
 * minimum segment size and accuracy through WriterSettingRequest, and raises shapes-level events
 * around WriteShapes. WriteShapes walks the layers and their shapes, and WriteShape sends each
 * shape by type through this object's explicit IShapeWritingLibrary methods to the abstract
 * WriteShapeXxx methods that derived classes implement. Document, stream, result and async context
 * are instance fields, so a later call on the same instance overwrites what an earlier one set.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Framework;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;
using System.IO;
using System.Globalization;

namespace Ixtador.Conversion.Files.Writers
{
    /// <summary>
    /// ファイル形式へのエクスポートに必要な基礎となる抽象クラス．
    /// API の提供、ファイル書出し機能を持つ．
    /// </summary>
    /// <remarks>
    /// このクラスは、図形データのファイル書出し機能の基本となる抽象クラスです。ファイル書出しに必要なメソッドは、ここで実装されています。<br/>
    /// パブリック ファイル書出しメソッドは、派生するファイル形式書出し機能実装クラスで二度手間実装する必要がなくなりました。<br/>
    /// これらのメソッドは、プロテクティッド メソッドにファイル書出しを委譲し、同時にマルチスレッドを扱う役割もあります。<br/>
    /// 派生するファイル形式書出し機能実装クラスでは、プロテクティッド メソッドのみを実装します。<br/>
    /// </remarks>
    /// <since version="1.5.1.0"/>
    /// <definition path="data/RemarksNode[@name='ShapeTypeCovered']/ShapeTypeCoveredNode"/>
    public abstract class FileWriter : IDisposable, IShapeWritingLibrary
    {
        /// <summary>
        /// 書出しに使用する図形群
        /// </summary>
        ShapeDocument shapeDocument;

        /// <summary>
        /// 書出しストリーム
        /// </summary>
        Stream writingStream;

        /// <summary>
        /// 図形ライブラリ
        /// </summary>
        IShapeWritingLibrary shapeWritingLibrary;

        /// <summary>
        /// 図形の拡大率
        /// </summary>
        float scale;

        /// <summary>
        /// 図形をチェックする基準要素
        /// </summary>
        float minSegmentSizeToExplode;

        /// <summary>
        /// 環境設定
        /// </summary>
        WriterSetting writerSetting;

        /// <summary>
        /// 書出し制度
        /// </summary>
        double squaredSmallestStep;

        /// <summary>
        /// 精度
        /// </summary>
        int writingAccuracy;

        /// <summary>
        /// 図形除外フラグ マスク
        /// </summary>
        IxtadorShapeFlags notWritableShapeFlags;

        /// <summary>
        /// レイヤー除外フラグ マスク
        /// </summary>
        IxtadorLayerFlags notWritableLayerFlags;

        /// <summary>
        /// 図形群書出し処理のイベントパラメータ
        /// </summary>
        CustomCommandsInsertingEventArgs customCommandsInsertingEventArgs;

        /// <summary>
        /// レイヤー毎書出し処理のイベントパラメータ
        /// </summary>
        LayerWiseCustomCommandsInsertingEventArgs layerWiseCustomCommandsInsertingEventArgs;

        /// <summary>
        /// 図形毎書出し処理のイベントパラメータ
        /// </summary>
        ShapeWiseCustomCommandsInsertingEventArgs shapeWiseCustomCommandsInsertingEventArgs;

        /// <summary>
        /// エクスポートの結果
        /// </summary>
        bool exportResult = false;

        ///<summary>
        /// ファイルの書出し処理を管理したりスレッディングをコントロールするクラスのインスタンス
        /// </summary>
        private FileWriterAsyncContext fileWriterContext;

        /// <summary>
        /// ユーザが書出し時に独自に図形書出し処理を行うイベント
        /// </summary>
        /// <since version="1.5.31.0"/>
        public event EventHandler<CustomShapeWritingEventArgs> CustomShapeWriting;

        /// <summary>
        /// ユーザが書出し時に独自に行うイベント。図形の出力時
        /// </summary>
        /// <since version="1.5.31.0"/>
        public event EventHandler<ShapeWiseCustomCommandsInsertingEventArgs> OnBeforeShapeWriting;

        /// <summary>
        /// ユーザが書出し時に独自に行うイベント。図形の出力後
        /// </summary>
        /// <since version="1.5.31.0"/>
        public event EventHandler<ShapeWiseCustomCommandsInsertingEventArgs> OnAfterShapeWriting;

        /// <summary>
        /// 環境設定が要求されるイベント
        /// </summary>
        /// <since version="1.5.31.0"/>
        public event EventHandler<WriterSettingRequestingEventArgs> WriterSettingRequesting;

        /// <summary>
        /// ユーザが書出し時に独自に行うイベント。図形群の出力時。
        /// </summary>
        public event EventHandler<CustomCommandsInsertingEventArgs> OnBeforeShapesWriting;

        /// <summary>
        /// ユーザが書出し時に独自に行うイベント。レイヤーの出力時
        /// </summary>
        /// <since version="1.5.31.0"/>
        public event EventHandler<LayerWiseCustomCommandsInsertingEventArgs> OnBeforeLayerWriting;

        /// <summary>
        /// ユーザが書出し時に独自に行うイベント。レイヤーの出力後
        /// </summary>
        /// <since version="1.5.31.0"/>
        public event EventHandler<LayerWiseCustomCommandsInsertingEventArgs> OnAfterLayerWritten;

        /// <summary>
        /// ユーザが書出し時に独自に行うイベント。図形群の出力後。
        /// </summary>
        public event EventHandler<CustomCommandsInsertingEventArgs> OnAfterShapesWritten;

        #region Properties

        /// <summary>
        /// 書出しを行うインスタンス
        /// </summary>
        protected ShapeDocument DocumentOfShapes
        {
            // Assigned by every Write and WriteAsync overload, by PreWrite and by ExportArray;
            // while it is still null, WriteShapes throws FileWritingException and SetSmallestStep
            // dereferences it.
            get { return shapeDocument; }
        }

        /// <summary>
        /// 書出しストリーム
        /// </summary>
        protected System.IO.Stream WritingStream
        {
            // Holds either a FileStream opened with FileMode.Create by a path overload or the
            // stream the caller passed in; in both cases DoWork closes it once writing ends.
            get { return writingStream; }
        }

        /// <summary>
        /// 整数の桁数に基づく倍率
        /// </summary>
        protected float Scale
        {
            // Copied unchanged from the scale argument of the latest Write or WriteAsync call; the
            // shown base class only stores it and leaves any use to derived writers.
            get { return scale; }
        }

        /// <summary>
        /// これより小さな単位は図形を形成しない、とみなす最小長さの値
        /// デフォルトでは、線図全体の対角寸法の千分の1
        /// </summary>
        protected float MinSegmentSizeToExplode
        {
            // The constructor sets it to 0.001. SetSmallestStep then replaces it with one
            // thousandth of the diagonal of the document's bounding box, or of that box rescaled
            // to the marking height, and falls back to 0.001 when the diagonal is zero.
            get { return minSegmentSizeToExplode; }
        }

        /// <summary>
        /// 環境設定
        /// </summary>
        protected WriterSetting WriterSettingInstance
        {
            // WriterSettingRequest reads this on every write, before any shape is output.
            get { return writerSetting; }
            // WriterSettingRequest copies this value into the request arguments and raises
            // WriterSettingRequesting only when it is non-null, so a derived class sets it to pass
            // a setting to handlers.
            set { writerSetting = value; }
        }

        /// <summary>
        /// 部品の細かさは、書出しの制度によって変わる
        /// </summary>
        protected double SquaredSmallestStep
        {
            // Holds the square of 10 to the power of minus the accuracy. For example, accuracy 3
            // gives a step of 0.001 and a stored value of 0.000001.
            get { return squaredSmallestStep; }
        }

        /// <summary>
        /// 精度
        /// </summary>
        protected int WritingAccuracy
        {
            // Copied from the setting's WritingAccuracy by SetWritingAccuracy, so it stays zero
            // until the first write loads a setting.
            get { return writingAccuracy; }
        }

        /// <summary>
        /// 図形群出力時のイベント引数
        /// </summary>
        protected CustomCommandsInsertingEventArgs CustomCommandsInsertingInstance
        {
            // DoWork raises OnBeforeShapesWriting and OnAfterShapesWritten only while this is
            // non-null; nothing shown here creates it, so a derived class has to assign it.
            get { return customCommandsInsertingEventArgs; }
            // The same instance is handed to both shapes-level events, so whatever a
            // before-handler stores on it is still there for the after-handler.
            set { customCommandsInsertingEventArgs = value; }
        }

        /// <summary>
        /// レイヤー出力時のイベント引数
        /// </summary>
        protected LayerWiseCustomCommandsInsertingEventArgs LayerWiseCustomCommandsInsertingInstance
        {
            // Layer-level events fire only when this instance and the matching handler are both
            // non-null.
            get { return layerWiseCustomCommandsInsertingEventArgs; }
            // WriteShapes reuses this one object for every layer and overwrites its Layer property
            // before each event, so handlers should not keep a reference to it.
            set { layerWiseCustomCommandsInsertingEventArgs = value; }
        }

        /// <summary>
        /// 図形出力時のイベント引数
        /// </summary>
        protected ShapeWiseCustomCommandsInsertingEventArgs ShapeWiseCustomCommandsInsertingInstance
        {
            // Shape-level events fire only when this instance and the matching handler are both
            // non-null.
            get { return shapeWiseCustomCommandsInsertingEventArgs; }
            // WriteShapeList reuses this one object for every shape and overwrites its Shape
            // property before each before and after event.
            set { shapeWiseCustomCommandsInsertingEventArgs = value; }
        }

        /// <summary>
        /// ファイル書出し処理
        /// </summary>
        protected FileWriterAsyncContext FileWriterContext
        {
            // Each WriteAsync overload creates a new context here; the synchronous overloads never
            // create one. While it is non-null, the loops poll its IsCanceled and DoWork reports
            // the result and any IOException through it instead of throwing.
            get { return fileWriterContext; }
            // A derived class that replaces the context redirects where DoWork reports completion
            // and where the loops look for cancellation.
            set { fileWriterContext = value; }
        }
        #endregion

        /// <summary>
        /// ファイル書出し処理の基礎クラス
        /// </summary>
        protected FileWriter()
        {
            // The writer serves as its own shape library, so the dispatch in WriteShape through
            // shapeWritingLibrary reaches the explicit interface methods below and from them the
            // abstract WriteShapeXxx methods.
            shapeWritingLibrary = this;
            // With a None mask nothing is excluded; WriterSettingRequest replaces both masks from
            // the setting at the start of each write.
            notWritableShapeFlags = IxtadorShapeFlags.None;
            notWritableLayerFlags = IxtadorLayerFlags.None;
            // This default applies until SetSmallestStep finds a non-null bounding box on the
            // document being written.
            minSegmentSizeToExplode = 0.001f;
        }


        #region Public メソッド

        /// <summary>
        /// 図形群情報の書出し(同期)
        /// </summary>
        /// <param name="shapeDocument">書出し対象の図形群</param>
        /// <param name="filePath">書出し先パス</param>
        /// <param name="scale">図形の拡大率</param>
        /// <returns>成功したか否か true：成功 false：失敗</returns>
        public bool Write(ShapeDocument shapeDocument, string filePath, float scale)
        {
            // The scale and document are stored before the path check, so they are kept even when
            // nothing is written.
            this.scale = scale;
            this.shapeDocument = shapeDocument;
            // With a null or empty path nothing is opened or written, and the method returns
            // whatever exportResult already holds, which is false on a fresh instance.
            if (!string.IsNullOrEmpty(filePath))
            {
                // FileMode.Create truncates an existing file. This overload has no IOException
                // handler, so a failure to open the file reaches the caller.
                this.writingStream = new FileStream(filePath, FileMode.Create);
                // DoWork runs on the calling thread. When no async context exists, it closes the
                // stream and rethrows any IOException raised while writing.
                DoWork();
            }
            // The result is true only after DoWork has run all the way through without a
            // cancellation request on the context.
            return exportResult;
        }

        /// <summary>
        /// 図形群情報の書出し(同期)
        /// </summary>
        /// <param name="shapeList">書出し対象の図形群</param>
        /// <param name="filePath">書出し先パス</param>
        /// <param name="unit">単位モード</param>
        /// <param name="scale">図形の拡大率</param>
        /// <returns>成功したか否か true：成功 false：失敗</returns>
        public bool Write(IEnumerable<IxtadorShape> shapeList, string filePath, Unit unit, float scale)
        {
            // This overload builds its own document instead of taking one.
            this.scale = scale;
            // PreWrite discards any earlier document and puts every given shape on layer 0 of a
            // new one with the given unit.
            PreWrite(shapeList, unit);
            if (!string.IsNullOrEmpty(filePath))
            {
                // IOException from opening the file, or one DoWork rethrows because no context
                // exists, is turned into a false result here rather than reaching the caller.
                try
                {
                    this.writingStream = new FileStream(filePath, FileMode.Create);
                    DoWork();
                }
                catch (IOException)
                {
                    // DoWork has already closed the stream before rethrowing, so all that is left
                    // here is to record the failure.
                    exportResult = false;
                }
            }
            // The result is false on a caught IOException, and otherwise whatever DoWork left in
            // exportResult.
            return exportResult;
        }

        /// <summary>
        /// 図形群情報の書出し(同期)
        /// </summary>
        /// <param name="shapeDocument">書出し対象の図形群</param>
        /// <param name="stream">書出しストリーム</param>
        /// <param name="scale">図形の拡大率</param>
        /// <since version="1.5.83.0"/>
        /// <returns>成功したか否か true：成功 false：失敗</returns>
        public bool Write(ShapeDocument shapeDocument, Stream stream, float scale)
        {
            // Same flow as the path overload, but writing goes into a stream the caller owns.
            this.scale = scale;
            this.shapeDocument = shapeDocument;
            // A null stream skips writing and returns the current exportResult.
            if (stream != null)
            {
                this.writingStream = stream;
                // DoWork closes this stream when it finishes, so the caller cannot go on writing
                // to it afterwards.
                DoWork();
            }
            // The result is true only when DoWork ran to completion without cancellation.
            return exportResult;
        }

        /// <summary>
        /// 図形群情報の書出し(同期)
        /// </summary>
        /// <param name="shapeList">書出し対象の図形群</param>
        /// <param name="stream">書出しストリーム</param>
        /// <param name="unit">単位</param>
        /// <param name="scale">図形の拡大率</param>
        /// <since version="1.5.83.0"/>
        /// <returns>成功したか否か true：成功 false：失敗</returns>
        public bool Write(IEnumerable<IxtadorShape> shapeList, Stream stream, Unit unit, float scale)
        {
            // Unlike the path overload for shape lists, this one has no try block, so an
            // IOException rethrown by DoWork reaches the caller.
            this.scale = scale;
            // The new document holds every shape on its first layer, so layer masks and per-layer
            // events see only that layer.
            PreWrite(shapeList, unit);
            if (stream != null)
            {
                // The caller's stream is written on the calling thread and closed by DoWork at the
                // end.
                this.writingStream = stream;
                DoWork();
            }
            // The result is false if the stream was null on a fresh instance, and otherwise the
            // outcome DoWork recorded.
            return exportResult;
        }

        /// <summary>
        /// 図形群情報の書出し(非同期)
        /// </summary>
        /// <param name="shapeList">書出し対象の図形群</param>
        /// <param name="filePath">書出し先パス</param>
        /// <param name="unit">単位モード</param>
        /// <param name="scale">図形の拡大率</param>
        /// <since version="1.5.21.0"/>
        /// <returns>非同期書出しコンテキスト</returns>
        public FileWriterAsyncContext WriteAsync(IEnumerable<IxtadorShape> shapeList, string filePath, Unit unit, float scale)
        {
            // Each call replaces the previous context, so DoWork and the loops report to and check
            // only the newest one.
            fileWriterContext = new FileWriterAsyncContext();
            // 処理中の状態にする
            fileWriterContext.SetIsBusy(true);
            // PreWrite and the scale assignment do not depend on each other, so their order here
            // differs from the stream overload without effect.
            PreWrite(shapeList, unit);
            this.scale = scale;
            // With an empty path no thread starts, and the context comes back busy without DoWork
            // reporting into it.
            if (!string.IsNullOrEmpty(filePath))
            {
                try
                {
                    // The file is opened on the calling thread, so a failure to open it is caught
                    // below. Exceptions inside DoWork happen on the worker thread and are not
                    // caught here.
                    this.writingStream = new FileStream(filePath, FileMode.Create);
                    // DoWork reads the instance fields set above. Starting another write on this
                    // instance before completion is reported would overwrite them while the worker
                    // uses them.
                    Thread asyncWriteThread = new Thread(DoWork);
                    asyncWriteThread.Start();
                }
                catch (IOException)
                {
                    // The context is still returned in its busy state; SetFileWritingSuccess is
                    // not called for this failure.
                    exportResult = false;
                }
            }
            // The method returns at once; the outcome arrives later through the context's success
            // flag, error and completion callback.
            return fileWriterContext;
        }

        /// <summary>
        /// 図形群情報の書出し(非同期)
        /// </summary>
        /// <param name="shapeList">書出し対象の図形群</param>
        /// <param name="stream">書出しストリーム</param>
        /// <param name="unit">単位モード</param>
        /// <param name="scale">図形の拡大率</param>
        /// <since version="1.5.93.0"/>
        /// <returns>非同期書出しコンテキスト</returns>
        public FileWriterAsyncContext WriteAsync(IEnumerable<IxtadorShape> shapeList, Stream stream, Unit unit, float scale)
        {
            // Here the scale and document are set before the context is created; none of these
            // steps reads the others.
            this.scale = scale;
            PreWrite(shapeList, unit);
            // The new context replaces any earlier one before the worker starts, so cancellation
            // requests apply to this run only.
            fileWriterContext = new FileWriterAsyncContext();
            // 処理中の状態にする
            fileWriterContext.SetIsBusy(true);
            // A null stream means no worker starts and the busy context is returned without a
            // result.
            if (stream != null)
            {
                try
                {
                    // The caller's stream is written from the worker thread and closed there by
                    // DoWork.
                    this.writingStream = stream;
                    Thread asyncWriteThread = new Thread(DoWork);
                    // Once started, DoWork on the worker thread reports to the context itself; the
                    // caller waits for its completion notice rather than for this method.
                    asyncWriteThread.Start();
                }
                catch (IOException)
                {
                    // Only an IOException thrown on this thread while assigning the stream or
                    // starting the thread lands here.
                    exportResult = false;
                }
            }
            // The busy flag on the returned context is set before the worker starts, so the caller
            // never sees it idle during the write.
            return fileWriterContext;
        }


        /// <summary>
        /// 図形群情報の書出し(非同期)
        /// </summary>
        /// <param name="shapeDocument">書出し対象の図形群</param>
        /// <param name="filePath">書出し先パス</param>
        /// <param name="scale">図形の拡大率</param>
        /// <returns>非同期書出しコンテキスト</returns>
        public FileWriterAsyncContext WriteAsync(ShapeDocument shapeDocument, string filePath, float scale)
        {
            // The document is used as given, with all its layers, instead of being rebuilt by
            // PreWrite.
            this.scale = scale;
            this.shapeDocument = shapeDocument;
            // A fresh context for this run; earlier contexts stop receiving results.
            fileWriterContext = new FileWriterAsyncContext();
            // 処理中の状態にする
            fileWriterContext.SetIsBusy(true);
            // A null or empty path returns the busy context without starting a worker.
            if (!string.IsNullOrEmpty(filePath))
            {
                try
                {
                    // FileMode.Create truncates an existing file; an open failure is caught on
                    // this thread below.
                    this.writingStream = new FileStream(filePath, FileMode.Create);
                    Thread asyncWriteThread = new Thread(DoWork);
                    // From this point the worker owns the write; the stream is closed by DoWork on
                    // that thread.
                    asyncWriteThread.Start();
                }
                catch (IOException)
                {
                    // The failure is recorded only in exportResult; the returned context gets no
                    // error for an open failure.
                    exportResult = false;
                }
            }
            // The method returns before writing finishes, and completion is signalled through the
            // context.
            return fileWriterContext;
        }

        /// <summary>
        /// 図形群情報の書出し(非同期)
        /// </summary>
        /// <param name="shapeDocument">書出し対象の図形群</param>
        /// <param name="stream">書出しストリーム</param>
        /// <param name="scale">図形の拡大率</param>
        /// <since version="1.5.83.0"/>
        /// <returns>非同期書出しコンテキスト</returns>
        public FileWriterAsyncContext WriteAsync(ShapeDocument shapeDocument, Stream stream, float scale)
        {
            // Stream and document variant; the caller's document is written with its own layers
            // and units.
            this.scale = scale;
            this.shapeDocument = shapeDocument;
            // Replacing the context here also resets what the loops poll for cancellation.
            fileWriterContext = new FileWriterAsyncContext();
            // 処理中の状態にする
            fileWriterContext.SetIsBusy(true);
            // A null stream returns the busy context with no worker started.
            if (stream != null)
            {
                try
                {
                    // The stream is handed to the worker and closed by DoWork when writing ends.
                    this.writingStream = stream;
                    Thread asyncWriteThread = new Thread(DoWork);
                    // DoWork runs on the new thread and reports through the context created above.
                    asyncWriteThread.Start();
                }
                catch (IOException)
                {
                    // Only an exception raised on this thread before the worker runs reaches this
                    // handler.
                    exportResult = false;
                }
            }
            // The context is returned immediately while the worker is still writing.
            return fileWriterContext;
        }

        #endregion

        /// <summary>
        /// 図形群情報の書き込み
        /// </summary>
        /// <param name="shapeList">書き込む対象図形群</param>
        protected void WriteShapeList(IEnumerable<IxtadorShape> shapeList)
        {
            // Iterates with an explicit enumerator so it can stop between shapes when cancellation
            // is requested.
            IEnumerator<IxtadorShape> enumurator = shapeList.GetEnumerator();
            // カウンタ
            int count = 0;
            while (enumurator.MoveNext())
            {
                // スレッディングの管理クラスがインスタンス化されてている状態で
                // 書出し処理が中断要求されたかチェックする
                if (fileWriterContext != null && fileWriterContext.IsCanceled)
                {
                    // A cancel request stops the loop before the next shape and marks the export
                    // failed; shapes already written remain in the stream.
                    this.exportResult = false;
                    break;
                }
                // Shapes whose ShapeFlag shares any bit with the exclusion mask are skipped
                // without events or hooks. For example, with a mask of None, every shape is
                // written.
                IxtadorShape shapeElement = enumurator.Current;
                // 除外フラグに当てはまらない場合のみ描く
                if ((shapeElement.ShapeFlag & notWritableShapeFlags) == 0)
                {
                    // The Shape property of the shared arguments is set before the event so
                    // handlers see the shape about to be written.
                    if (ShapeWiseCustomCommandsInsertingInstance != null && OnBeforeShapeWriting != null)
                    {
                        ShapeWiseCustomCommandsInsertingInstance.Shape = shapeElement;
                        OnBeforeShapeWriting(this, ShapeWiseCustomCommandsInsertingInstance);
                    }

                    // The derived hook runs after the public before-event and right before the
                    // shape itself is written.
                    OnBeforeWritingShape();
                    count++;
                    // WriteShape may let a CustomShapeWriting handler write the shape instead of
                    // the format-specific method.
                    this.WriteShape(shapeElement);

                    // The after-event gets the same shared arguments object, with Shape set again
                    // in case a handler changed it.
                    if (ShapeWiseCustomCommandsInsertingInstance != null && OnAfterShapeWriting != null)
                    {
                        ShapeWiseCustomCommandsInsertingInstance.Shape = shapeElement;
                        OnAfterShapeWriting(this, ShapeWiseCustomCommandsInsertingInstance);
                    }
                    // The derived hook runs after the public after-event for the same shape.
                    OnAfterWrittenShape();
                }
            }
        }

        /// <summary>
        /// 図形単体情報の書き込み
        /// </summary>
        /// <param name="shape">書き込む対象図形</param>
        protected void WriteShape(IxtadorShape shape)
        {
            // A new arguments object per shape, so a handled flag set for one shape does not carry
            // over to the next.
            CustomShapeWritingEventArgs customShapeWritingEventArgs = new CustomShapeWritingEventArgs();
            customShapeWritingEventArgs.CustomShape = shape;
            // Passing the library lets a handler call the standard write methods for parts of its
            // own output.
            customShapeWritingEventArgs.ShapeWritingLibrary = shapeWritingLibrary;
            if (CustomShapeWriting != null)
            {
                // A handler that sets WritingCustomShapeHandled suppresses the built-in switch
                // below for this shape.
                CustomShapeWriting(this, customShapeWritingEventArgs);
            }
            // イベントハンドラが特に何もしていない場合はファイル形式ごとの描画を行う
            if (!customShapeWritingEventArgs.WritingCustomShapeHandled)
            {
                // Dispatch uses the ShapeType value; each case casts with as, so an object whose
                // class does not match its ShapeType arrives as null.
                switch (shape.ShapeType)
                {
                    // 点
                    case IxtadorShapeType.Dot:
                        shapeWritingLibrary.WriteDot(shape as IxtadorDot);
                        break;
                    // 線分
                    case IxtadorShapeType.Line:
                        shapeWritingLibrary.WriteLine(shape as IxtadorLine);
                        break;
                    // 連続線
                    case IxtadorShapeType.Polyline:
                        shapeWritingLibrary.WritePolyline(shape as IxtadorPolyline);
                        break;
                    // 楕円
                    case IxtadorShapeType.Ellipse:
                        // Ellipse-type shapes go through ProcessEllipticalArcWriting, which
                        // chooses one of four library methods from the shape's manipulator and
                        // geometry.
                        ProcessEllipticalArcWriting(shape as IxtadorEllipticalArc);
                        break;
                    // ベジェ曲
                    case IxtadorShapeType.BezierCurve:
                        shapeWritingLibrary.WriteBezierPath(shape as IxtadorBezierPath);
                        break;
                    // グループ
                    case IxtadorShapeType.Group:
                        // Groups are passed whole; any recursion into their members is up to the
                        // derived WriteShapeGroup.
                        shapeWritingLibrary.WriteGroup(shape as IxtadorGroup);
                        break;
                    // ハッチ
                    case IxtadorShapeType.Hatch:
                        shapeWritingLibrary.WriteHatch(shape as IxtadorHatch);
                        break;
                    // テキスト
                    case IxtadorShapeType.Text:
                        shapeWritingLibrary.WriteText(shape as IxtadorText);
                        break;
                    // 長方形配列
                    case IxtadorShapeType.RectangularArray:
                        shapeWritingLibrary.WriteRectangularArray(shape as IxtadorRectangularArray);
                        break;
                    // 円型配列
                    case IxtadorShapeType.PolarArray:
                        shapeWritingLibrary.WritePolarArray(shape as IxtadorPolarArray);
                        break;
                    // 図面情報
                    case IxtadorShapeType.Path:
                        // Path shapes go to WritePath.
                        shapeWritingLibrary.WritePath(shape as IxtadorPath);
                        break;
                    // 社章情報
                    case IxtadorShapeType.Logo:
                        shapeWritingLibrary.WriteLogo(shape as IxtadorLogo);
                        break;
                    // 画像
                    case IxtadorShapeType.Image:
                        shapeWritingLibrary.WriteImage(shape as IxtadorImage);
                        break;
                    // バーコード
                    case IxtadorShapeType.Barcode:
                        shapeWritingLibrary.WriteBarcode(shape as IxtadorBarcode);
                        break;
                    // パステキスト
                    case IxtadorShapeType.PathText:
                        shapeWritingLibrary.WritePathText(shape as IxtadorPathText);
                        break;
                    // 単純テキスト
                    case IxtadorShapeType.SimpleText:
                        shapeWritingLibrary.WriteSimpleText(shape as IxtadorSimpleText);
                        break;
                    // らせん
                    case IxtadorShapeType.Spiral:
                        shapeWritingLibrary.WriteSpiral(shape as IxtadorSpiral);
                        break;
                    // 3D面
                    case IxtadorShapeType.ThreeDFace:
                        shapeWritingLibrary.WriteThreeDFace(shape as Ixtador3DFace);
                        break;
                    default:
                        // Any ShapeType without a case throws FileWritingException, which stops
                        // the write at this shape.
                        throw new FileWritingException(Const.Message.NonDefinedShapeType);
                }
            }
        }

        /// <summary>
        /// ファイル書出しの準備メソッド
        /// 基本ライブラリの一部や派生クラスのインスタンスリストの初期化を行う
        /// </summary>
        /// <returns>成功したか否か true：成功 false：失敗</returns>
        protected bool ExportArray(ShapeDocument shapeDocument)
        {
            // Runs the same culture switch, settings load and shape output as DoWork, but without
            // Initialize, the shapes-level events, setting exportResult, or closing the stream on
            // success.
            CultureInfo oldCulture = null;
            CultureInfo newCulture = null;
            bool result = false;
            try
            {
                // The earlier culture is put back only after every step succeeds.
                oldCulture = CultureInfo.CurrentCulture;
                // Switching to en-US means numbers formatted on this thread by derived writers use
                // en-US conventions such as a period as decimal separator, whatever the user's
                // locale.
                newCulture = new CultureInfo("en-US");
                // カルチャを変更する
                Thread.CurrentThread.CurrentCulture = newCulture;
                // 図形群を受け取る
                this.shapeDocument = shapeDocument;
                // この書出し方式では環境設定は事前に行う
                WriterSettingRequest();
                // 図形群を出力する前の設定制御や環境設定のロード処理を内包する
                OnBeforeWritingShapes();
                // 派生クラスがそれぞれのファイル形式に書き起こす
                WriteShapes();
                // 図形群を出力した後の設定制御を内包する
                OnAfterWrittenShapes();
                // The result becomes true only after all steps complete; an IOException propagates
                // instead of returning false.
                result = true;
                // カルチャを戻す
                Thread.CurrentThread.CurrentCulture = oldCulture;
            }
            catch (IOException)
            {
                // On IOException the stream is closed and cleared before rethrowing, so later
                // calls see no stream.
                if (this.writingStream != null)
                {
                    this.writingStream.Close();
                    this.writingStream = null;
                }
                // The exception is rethrown unchanged for the caller to handle.
                throw;
            }
            // The result is true whenever the method returns normally.
            return result;
        }

        #region private メソッド

        /// <summary>
        /// ファイル書出しのスレッドから呼ばれる処理の本体
        /// </summary>
        void DoWork()
        {
            // The write body, run directly by the synchronous overloads and as the thread start of
            // WriteAsync.
            CultureInfo oldCulture = null;
            CultureInfo newCulture = null;
            try
            {
                // The earlier culture is saved so it can be restored on the normal path below.
                oldCulture = CultureInfo.CurrentCulture;
                // en-US is fixed on the writing thread before Initialize, so headers written there
                // follow the same number formatting as the shapes.
                newCulture = new CultureInfo("en-US");

                // カルチャを変更する
                Thread.CurrentThread.CurrentCulture = newCulture;

                // ファイル形式の出力を実行する前にファイルヘッダーなどの書き込み準備を
                // 派生クラスで行えるようにする
                this.Initialize();

                // 図形群を出力する前の設定制御や環境設定のロード処理を内包する
                this.WriterSettingRequest();

                // The shapes-level before-event fires only when both the shared arguments and a
                // handler exist; the derived hook below runs in either case.
                if (CustomCommandsInsertingInstance != null)
                {
                    // 要求イベントを呼出し元に通知する
                    if (OnBeforeShapesWriting != null)
                    {
                        OnBeforeShapesWriting(this, CustomCommandsInsertingInstance);
                    }
                }

                // 図形群を出力する前の設定制御や環境設定のロード処理を内包する
                OnBeforeWritingShapes();
                // 派生クラスがそれぞれのファイル形式に書き起こす
                this.WriteShapes();

                // Raised after WriteShapes returns, with the same arguments object the
                // before-event received.
                if (CustomCommandsInsertingInstance != null)
                {
                    // 要求イベントを呼出し元に通知する
                    if (OnAfterShapesWritten != null)
                    {
                        OnAfterShapesWritten(this, CustomCommandsInsertingInstance);
                    }
                }

                // 図形群を出力した後の設定制御を内包する
                OnAfterWrittenShapes();

                // With a context, success depends on there being no cancellation; a cancel caught
                // inside the loops has already set false.
                if (fileWriterContext != null)
                {
                    // 中断要求がなければ
                    if (!fileWriterContext.IsCanceled)
                    {
                        // 正常終了
                        this.exportResult = true;
                    }
                }
                else
                {
                    // Without a context nothing can cancel, so reaching this point means success.
                    this.exportResult = true;
                }


                // ファイル書出しストリームを閉じる
                if (this.writingStream != null)
                {
                    // The stream is closed even when the caller supplied it, but the field keeps
                    // the reference; Dispose later disposes the same object.
                    this.writingStream.Close();
                }

                // カルチャを戻す
                Thread.CurrentThread.CurrentCulture = oldCulture;
            }
            catch (IOException e)
            {
                // On IOException the stream is closed and cleared so nothing writes to a
                // half-finished output.
                if (this.writingStream != null)
                {
                    this.writingStream.Close();
                    this.writingStream = null;
                }
                if (fileWriterContext != null)
                {
                    // In the async case the error is stored on the context rather than thrown,
                    // because a throw on the worker thread would reach no caller.
                    fileWriterContext.SetError(e);
                }
                else
                {
                    // Without a context the exception goes to the synchronous caller, and the
                    // reporting block below is skipped.
                    throw;
                }
            }
            // Reached after success, cancellation, or an IOException stored on the context; other
            // exception types leave DoWork before this point and nothing is reported.
            if (fileWriterContext != null)
            {
                // 書出し処理の結果をセットする
                fileWriterContext.SetFileWritingSuccess(this.exportResult);
                // FileWriterAsyncContextクラスにセットされているオブジェクトの終了を通知する
                fileWriterContext.OnWriteFileCompleted(new EventArgs());
            }
        }

        /// <summary>
        /// 図形ライブラリにオーバーロードされている
        /// メソッドの選択を判別し書出しをする
        /// </summary>
        /// <param name="shape">図形</param>
        void ProcessEllipticalArcWriting(IxtadorEllipticalArc shape)
        {
            // This is the float value of 2π. Full sweeps are detected by exact equality, so a
            // stored sweep must equal this same float.
            float doublePI = 6.2831855f;

            // 円の場合は円用の書出し処理メソッド
            if (shape.Manipulator == ShapeFactory.GetManipulator(IxtadorManipulatorType.Circle))
            {
                // A circle needs a zero axis angle, a minor-to-major ratio of exactly 1 and a full
                // sweep. For example, a circle-manipulator shape with a sweep of π fails this
                // check and also the arc check below, so it is written as an elliptical arc.
                if (shape.AxisAngle == 0 && shape.RatioMinorMajor == 1 && shape.SweepAngle == doublePI)
                {
                    shapeWritingLibrary.WriteCircle(shape);
                    return;
                }
            }

            // 円弧の場合は円弧用の書出し処理メソッド
            if (shape.Manipulator == ShapeFactory.GetManipulator(IxtadorManipulatorType.Arc) && shape.AxisAngle == 0 && shape.RatioMinorMajor == 1)
            {
                // An arc manipulator with unit ratio and zero axis angle goes to WriteCircularArc
                // even when its sweep is a full 2π, because sweep is not tested here.
                shapeWritingLibrary.WriteCircularArc(shape);
                return;
            }

            // 楕円パスの場合は楕円用の書出し処理メソッド
            if (shape.SweepAngle == doublePI)
            {
                // Any remaining shape with a full sweep, such as one with ratio 0.5, is written as
                // a closed ellipse.
                shapeWritingLibrary.WriteEllipse(shape);
            }
            else
            {
                // それ以外の場合は楕円円弧
                shapeWritingLibrary.WriteEllipticalArc(shape);
            }

        }

        /// <summary>
        /// 書出し環境設定情報の取得
        /// </summary>
        void WriterSettingRequest()
        {
            // New request arguments for each write.
            WriterSettingRequestingEventArgs writerSettingRequestEventArgs = new WriterSettingRequestingEventArgs();

            // Only a non-null setting is placed in the arguments and offered to
            // WriterSettingRequesting handlers.
            if (writerSetting != null)
            {
                // Handlers get the same setting object, so changes they make to it also change
                // writerSetting.
                writerSettingRequestEventArgs.WriterSettingInstance = writerSetting;
                if (WriterSettingRequesting != null)
                {
                    // 要求イベントを呼出し元に通知する
                    WriterSettingRequesting(this, writerSettingRequestEventArgs);
                }
            }

            // Values are read from the arguments after the event, so a handler that replaces
            // WriterSettingInstance decides the masks and precision used for this write.
            this.notWritableShapeFlags = writerSettingRequestEventArgs.WriterSettingInstance.NotWritableShapeFlag;
            // The layer mask is what WriteShapes compares against each layer's LayerFlag.
            this.notWritableLayerFlags = writerSettingRequestEventArgs.WriterSettingInstance.NotWritableLayerFlag;

            // This step dereferences shapeDocument, so the document must be set before
            // WriterSettingRequest runs.
            SetSmallestStep(writerSettingRequestEventArgs.WriterSettingInstance.ActualMarkingHeight);
            // Accuracy is stored and turned into the squared step.
            SetWritingAccuracy(writerSettingRequestEventArgs.WriterSettingInstance.WritingAccuracy);
        }


        /// <summary>
        /// マーキング高さと図形群の対角線長さから最小単位を算出する。
        /// 最小単位は前述の対角長の千分の1が初期値
        /// </summary>
        /// <param name="markingHeight">書出し環境設定から取得するマーキング高さ
        /// 前述対角長と比較して高さが値として優位であれば、高さを元に算出</param>
        void SetSmallestStep(float markingHeight)
        {
            // Uses the document's overall bounding box; the result affects only
            // minSegmentSizeToExplode.
            IxtadorRectangle boundingBox = new IxtadorRectangle();
            boundingBox = shapeDocument.DocumentBoundingBox;
            // A null bounding box leaves the previous value, 0.001 or the value from an earlier
            // document.
            if (boundingBox != null)
            {
                // The variable squaredDiagonalLength ends up holding the squared width, not the
                // squared diagonal.
                double squaredDiagonalLength, squaredHeight, diagonalLength, height, width;
                // マーキング高さが0よりも大きい場合形状に関して処理を行う
                if (markingHeight > 0)
                {
                    // 境界の高さをマーキングハイトの値に置き換える
                    height = markingHeight;
                    // 境界の幅はアスペクト比を考慮して変換する
                    width = boundingBox.Width * (height / boundingBox.Height);
                }
                else
                {
                    // Without a marking height the box size is used as it is. For example, a box
                    // 300 wide and 400 high has a diagonal of 500, giving 0.5.
                    height = boundingBox.Height;
                    width = boundingBox.Width;
                }
                // Squares of width and height are added, and the root gives the diagonal length.
                squaredDiagonalLength = Math.Pow(width, 2);
                squaredHeight = Math.Pow(height, 2);
                diagonalLength = Math.Sqrt(squaredDiagonalLength + squaredHeight);
                // With a marking height of 20 on that 300 by 400 box, the width becomes 300 × 20 /
                // 400 = 15, the diagonal √(225 + 400) = 25, and the result 0.025.
                minSegmentSizeToExplode = (float)(diagonalLength * 0.001f);
                // A zero diagonal, for example an empty or point-sized box, falls back to 0.001 so
                // the value is never zero.
                minSegmentSizeToExplode = minSegmentSizeToExplode == 0 ? 0.001f : minSegmentSizeToExplode;
            }
        }

        /// <summary>
        /// 精度の値を元に1/(10の乗数)の値を求める
        /// </summary>
        /// <param name="accuracy">精度</param>
        void SetWritingAccuracy(int accuracy)
        {
            // The raw accuracy is kept for derived classes through WritingAccuracy.
            writingAccuracy = accuracy;
            // For example, accuracy 3 gives 1/1000 = 0.001. Accuracy 0 gives 1, and a negative
            // accuracy gives a step larger than 1, such as 100 for -2.
            squaredSmallestStep = 1 / Math.Pow(10, writingAccuracy);
            // The step is squared: 0.001 becomes 0.000001.
            squaredSmallestStep = squaredSmallestStep * squaredSmallestStep;
        }

        /// <summary>
        /// 書き込み用の図形群インスタンスを生成する
        /// </summary>
        /// <param name="shapeList">書き込み対象の図形群</param>
        /// <param name="unit">単位</param>
        void PreWrite(IEnumerable<IxtadorShape> shapeList, Unit unit)
        {
            // Replaces any earlier document; units come only from the unit argument.
            shapeDocument = new ShapeDocument();
            shapeDocument.Units = unit;
            // Indexes layer 0 directly, so a newly constructed ShapeDocument has to contain at
            // least one layer; every shape goes there whatever layer it came from.
            shapeDocument.LayerList[0].AddShapes(shapeList);
        }

        #endregion

        #region protected オーバーライドメソッド

        /// <summary>
        /// ユーザが図形群出力をフックできるメソッド
        /// 初めて呼ばれる
        /// </summary>
        protected virtual void OnBeforeWritingShapes()
        {
            // 何もしない
        }

        /// <summary>
        /// ユーザが図形出力をフックできるメソッド
        /// 図形が出力される直前
        /// </summary>
        protected virtual void OnBeforeWritingShape()
        {
            // 何もしない
        }

        /// <summary>
        /// ユーザが図形出力をフックできるメソッド
        /// 図形が出力された直後
        /// </summary>
        protected virtual void OnAfterWrittenShape()
        {
            // 何もしない
        }

        /// <summary>
        /// ビューワクラスから派生するクラスでオーバーライドする
        /// 描画を担当するメソッド
        /// </summary>
        protected virtual void WriteShapes()
        {
            // With no document the base implementation throws FileWritingException instead of
            // writing an empty file.
            if (shapeDocument != null)
            {
                IxtadorLayer layer;
                // 存在する図形群を1レイヤーずつ取得し描画する
                // レイヤー戦略は関知しない
                foreach (IxtadorLayer item in shapeDocument.LayerList)
                {
                    // Layers are visited in LayerList order; any grouping or ordering a format
                    // needs is left to derived overrides.
                    layer = item;
                    if (fileWriterContext != null)
                    {
                        // スレッドの操作クラスがインスタンス化されていて
                        // 中止要求がある場合
                        if (fileWriterContext.IsCanceled)
                        {
                            // Cancellation is checked before each layer, and the export is marked
                            // failed; the stream still gets closed by DoWork.
                            this.exportResult = false;
                            break;
                        }
                    }
                    // Empty layers and layers matching the layer exclusion mask are skipped
                    // entirely, with no events and no derived hooks.
                    if (layer.ShapeList.Count > 0 && (layer.LayerFlag & notWritableLayerFlags) == 0)
                    {
                        if (LayerWiseCustomCommandsInsertingInstance != null && OnBeforeLayerWriting != null)
                        {
                            LayerWiseCustomCommandsInsertingInstance.Layer = layer;
                            // The public before-layer event runs before the derived
                            // OnBeforeWritingLayer hook.
                            OnBeforeLayerWriting(this, LayerWiseCustomCommandsInsertingInstance);
                        }

                        OnBeforeWritingLayer();
                        // Shape exclusion and per-shape cancellation are applied inside
                        // WriteShapeList.
                        WriteShapeList(layer.ShapeList);

                        if (LayerWiseCustomCommandsInsertingInstance != null && OnAfterLayerWritten != null)
                        {
                            LayerWiseCustomCommandsInsertingInstance.Layer = layer;
                            // The Layer property is set again in case a handler changed it during
                            // the layer.
                            OnAfterLayerWritten(this, LayerWiseCustomCommandsInsertingInstance);
                        }

                        // The derived hook runs after the public after-layer event.
                        OnAfterWrittenLayer();
                    }
                }
            }
            else
            {
                // This is the message thrown when no document is available.
                throw new FileWritingException(Const.Message.NullPathToNotWriting);
            }
        }

        /// <summary>
        /// ユーザが図形群出力をフックできるメソッド
        /// 最後に呼ばれる
        /// </summary>
        protected virtual void OnAfterWrittenShapes()
        {
            // 何もしない
        }


        /// <summary>
        /// ユーザがレイヤー出力をフックできるメソッド
        /// レイヤーの出力の直前
        /// </summary>
        protected virtual void OnBeforeWritingLayer()
        {
            // 何もしない
        }

        /// <summary>
        /// ユーザがレイヤー出力をフックできるメソッド
        /// レイヤーの出力の直後
        /// </summary>
        protected virtual void OnAfterWrittenLayer()
        {
            // 何もしない
        }

        #endregion

        #region IShapeWritingLibrary の実装

        /// <summary>
        /// 直線の書出し
        /// </summary>
        /// <param name="line">直線</param>
        void IShapeWritingLibrary.WriteLine(IxtadorLine line)
        {
            // Each explicit interface method forwards to one abstract WriteShapeXxx. Being
            // explicit, they are reached only through an IShapeWritingLibrary reference, such as
            // shapeWritingLibrary or the library passed to CustomShapeWriting handlers.
            WriteShapeLine(line);
        }

        /// <summary>
        /// ポリラインの書出し
        /// </summary>
        /// <param name="polyline">ポリライン</param>
        void IShapeWritingLibrary.WritePolyline(IxtadorPolyline polyline)
        {
            // Calls to the library from a custom handler also end up in the derived
            // implementation.
            WriteShapePolyline(polyline);
        }

        /// <summary>
        /// 楕円円弧の書出し
        /// </summary>
        /// <param name="ellipticalArc">楕円円弧</param>
        void IShapeWritingLibrary.WriteEllipticalArc(IxtadorEllipticalArc ellipticalArc)
        {
            // Reached for partial sweeps that are not circular arcs, as chosen by
            // ProcessEllipticalArcWriting.
            WriteShapeEllipticalArc(ellipticalArc);
        }

        /// <summary>
        /// 楕円の書出し
        /// </summary>
        /// <param name="ellipse">楕円</param>
        void IShapeWritingLibrary.WriteEllipse(IxtadorEllipticalArc ellipse)
        {
            // Reached for full-sweep shapes that did not qualify as circles.
            WriteShapeEllipse(ellipse);
        }


        /// <summary>
        /// 円弧の書出し
        /// </summary>
        /// <param name="circularArc">円弧</param>
        void IShapeWritingLibrary.WriteCircularArc(IxtadorEllipticalArc circularArc)
        {
            // Reached for arc-manipulator shapes with unit ratio and zero axis angle.
            WriteShapeCircularArc(circularArc);
        }

        /// <summary>
        /// 円の書出し
        /// </summary>
        /// <param name="circle">円</param>
        void IShapeWritingLibrary.WriteCircle(IxtadorEllipticalArc circle)
        {
            // Reached only for circle-manipulator shapes with zero axis angle, unit ratio and a
            // full sweep.
            WriteShapeCircle(circle);
        }

        /// <summary>
        /// テキストの書出し
        /// </summary>
        /// <param name="text">テキスト</param>
        void IShapeWritingLibrary.WriteText(IxtadorText text)
        {
            // Forwards text shapes.
            WriteShapeText(text);
        }

        /// <summary>
        /// ベジェ曲線の書出し
        /// </summary>
        /// <param name="bezierPath">ベジェ曲線</param>
        void IShapeWritingLibrary.WriteBezierPath(IxtadorBezierPath bezierPath)
        {
            WriteShapeBezierPath(bezierPath);
        }

        /// <summary>
        /// 点の書出し
        /// </summary>
        /// <param name="dot">点</param>
        void IShapeWritingLibrary.WriteDot(IxtadorDot dot)
        {
            WriteShapeDot(dot);
        }

        /// <summary>
        /// グループの書出し
        /// </summary>
        /// <param name="group">グループ</param>
        void IShapeWritingLibrary.WriteGroup(IxtadorGroup group)
        {
            // Forwards the whole group to the derived writer.
            WriteShapeGroup(group);
        }

        /// <summary>
        /// パスの書出し
        /// </summary>
        /// <param name="path">パス</param>
        void IShapeWritingLibrary.WritePath(IxtadorPath path)
        {
            WriteShapePath(path);
        }

        /// <summary>
        /// ハッチングの書出し
        /// </summary>
        /// <param name="hatch">ハッチング</param>
        void IShapeWritingLibrary.WriteHatch(IxtadorHatch hatch)
        {
            WriteShapeHatch(hatch);
        }

        /// <summary>
        /// 円配列の書出し
        /// </summary>
        /// <param name="polarArray">円配列</param>
        void IShapeWritingLibrary.WritePolarArray(IxtadorPolarArray polarArray)
        {
            // Forwards polar arrays.
            WriteShapePolarArray(polarArray);
        }

        /// <summary>
        /// 矩形配列の書出し
        /// </summary>
        /// <param name="rectangularArray">矩形配列</param>
        void IShapeWritingLibrary.WriteRectangularArray(IxtadorRectangularArray rectangularArray)
        {
            // Forwards rectangular arrays.
            WriteShapeRectangularArray(rectangularArray);
        }

        /// <summary>
        /// ロゴの書出し
        /// </summary>
        /// <param name="logo">ロゴ</param>
        void IShapeWritingLibrary.WriteLogo(IxtadorLogo logo)
        {
            WriteShapeLogo(logo);
        }

        /// <summary>
        /// 画像の書出し
        /// </summary>
        /// <param name="image">画像</param>
        void IShapeWritingLibrary.WriteImage(IxtadorImage image)
        {
            WriteShapeImage(image);
        }

        /// <summary>
        /// バーコードの書出し
        /// </summary>
        /// <param name="barcode">バーコード</param>
        void IShapeWritingLibrary.WriteBarcode(IxtadorBarcode barcode)
        {
            // Forwards barcodes.
            WriteShapeBarcode(barcode);
        }

        /// <summary>
        /// パステキストの書出し
        /// </summary>
        /// <param name="pathText">パステキスト</param>
        void IShapeWritingLibrary.WritePathText(IxtadorPathText pathText)
        {
            WriteShapePathText(pathText);
        }

        /// <summary>
        /// 単テキストの書出し
        /// </summary>
        /// <param name="simpleText">単テキスト</param>
        void IShapeWritingLibrary.WriteSimpleText(IxtadorSimpleText simpleText)
        {
            // Forwards simple text.
            WriteShapeSimpleText(simpleText);
        }

        /// <summary>
        /// スパイラルの書出し
        /// </summary>
        /// <param name="spiral">スパイラル</param>
        void IShapeWritingLibrary.WriteSpiral(IxtadorSpiral spiral)
        {
            WriteShapeSpiral(spiral);
        }

        /// <summary>
        /// 3D面の書出し
        /// </summary>
        /// <param name="threeDFace">3D面</param>
        void IShapeWritingLibrary.WriteThreeDFace(Ixtador3DFace threeDFace)
        {
            // Forwards 3D faces; the last case of WriteShape's switch ends here.
            WriteShapeThreeDFace(threeDFace);
        }

        #endregion

        #region ファイル書出しのための抽象メソッド

        /// <summary>
        /// ファイル形式から派生するクラスでそれぞれに適した方法を使用し
        /// 書き出し処理前の初期化処理を実装する
        /// </summary>
        /// <returns>初期化の処理が成功したか否か true：成功 false：失敗</returns>
        protected abstract bool Initialize();

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// IxtadorLineを書き出す処理を実装する
        /// </summary>
        /// <param name="line">直線</param>
        protected abstract void WriteShapeLine(IxtadorLine line);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// IxtadorPolyline を書き出す処理を実装する
        /// </summary>
        /// <param name="polyline">ポリライン</param>
        protected abstract void WriteShapePolyline(IxtadorPolyline polyline);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// 楕円円弧を書き出す処理を実装する
        /// </summary>
        /// <param name="ellipticalArc">楕円円弧</param>
        protected abstract void WriteShapeEllipticalArc(IxtadorEllipticalArc ellipticalArc);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// 楕円を書き出す処理を実装する
        /// </summary>
        /// <param name="ellipse">楕円</param>
        protected abstract void WriteShapeEllipse(IxtadorEllipticalArc ellipse);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// 円弧を書き出す処理を実装する
        /// </summary>
        /// <param name="circularArc">円弧</param>
        protected abstract void WriteShapeCircularArc(IxtadorEllipticalArc circularArc);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// 円を書き出す処理を実装する
        /// </summary>
        /// <param name="circle">円</param>
        protected abstract void WriteShapeCircle(IxtadorEllipticalArc circle);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// テキストを書き出す処理を実装する
        /// </summary>
        /// <param name="text">テキスト</param>
        protected abstract void WriteShapeText(IxtadorText text);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// ベジェ曲線を書き出す処理を実装する
        /// </summary>
        /// <param name="bezierPath">ベジェ曲線</param>
        protected abstract void WriteShapeBezierPath(IxtadorBezierPath bezierPath);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// 点を書き出す処理を実装する
        /// </summary>
        /// <param name="dot">点</param>
        protected abstract void WriteShapeDot(IxtadorDot dot);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// グループを書き出す処理を実装する
        /// </summary>
        /// <param name="group">グループ</param>
        protected abstract void WriteShapeGroup(IxtadorGroup group);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// パスを書き出す処理を実装する
        /// </summary>
        /// <param name="path">パス</param>
        protected abstract void WriteShapePath(IxtadorPath path);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// ハッチングを書き出す処理を実装する
        /// </summary>
        /// <param name="hatch">ハッチング</param>
        protected abstract void WriteShapeHatch(IxtadorHatch hatch);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// 円配列を書き出す処理を実装する
        /// </summary>
        /// <param name="polarArray">円配列</param>
        protected abstract void WriteShapePolarArray(IxtadorPolarArray polarArray);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// 矩形配列を書き出す処理を実装する
        /// </summary>
        /// <param name="rectangularArray">矩形配列</param>
        protected abstract void WriteShapeRectangularArray(IxtadorRectangularArray rectangularArray);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// ロゴを書き出す処理を実装する
        /// </summary>
        /// <param name="logo">ロゴ</param>
        protected abstract void WriteShapeLogo(IxtadorLogo logo);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// 画像を書き出す処理を実装する
        /// </summary>
        /// <param name="image">画像</param>
        protected abstract void WriteShapeImage(IxtadorImage image);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// バーコードを書き出す処理を実装する
        /// </summary>
        /// <param name="barcode">バーコード</param>
        protected abstract void WriteShapeBarcode(IxtadorBarcode barcode);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// らせんを書き出す処理を実装する
        /// </summary>
        /// <param name="spiral">らせん</param>
        protected abstract void WriteShapeSpiral(IxtadorSpiral spiral);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// 単純テキストを書き出す処理を実装する
        /// </summary>
        /// <param name="simpleText">単純テキスト</param>
        protected abstract void WriteShapeSimpleText(IxtadorSimpleText simpleText);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// パステキストを書き出す処理を実装する
        /// </summary>
        /// <param name="pathText">パステキスト</param>
        protected abstract void WriteShapePathText(IxtadorPathText pathText);

        /// <summary>
        /// ファイル形式に適した方法を使用し
        /// 3Dで描く面を書き出す処理を実装する
        /// </summary>
        /// <param name="threeDFace">3Dで描く面</param>
        protected abstract void WriteShapeThreeDFace(Ixtador3DFace threeDFace);
        #endregion

        #region Dispose

        /// <summary>
        /// 解放済みか否かのフラグ
        /// </summary>
        private bool disposed;

        /// <summary>
        /// インスタンスを破棄する
        /// </summary>
        public void Dispose()
        {
            // Releases managed resources, then tells the garbage collector that no finalization is
            // needed for this instance.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// インスタンスを破棄する
        /// </summary>
        /// <param name="disposing">Disposeしているか否か</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls do nothing once disposed is set.
            if (!disposed)
            {
                // Disposeしている場合
                if (disposing)
                {
                    // The stream is disposed whether this class opened it or the caller supplied
                    // it; after a completed write DoWork has usually closed it already.
                    if (writingStream != null)
                    {
                        // Only the managed stream is released here; a derived override can release
                        // its own resources and call this base method.
                        this.writingStream.Dispose();   // writingStreamのDisposeを呼び出す。
                    }
                }
            }
            // The flag is set on every call, including one with disposing false, so later calls
            // skip the release.
            this.disposed = true;
        }
        #endregion
    }
}
