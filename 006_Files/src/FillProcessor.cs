/*
 * Groups boundary shape lists by filling type, then fills them with hatch patterns supplied by
 * subscribers of the filled-shape event. QueueShapes and QueueHatch store the lists in _shapes,
 * and QueueHatch also keeps the hatch it is given. InvokeProcessing raises the event once, with an
 * empty pattern list for each type that has queued lists, and handlers fill those lists during
 * that call. CreateShape then applies the patterns by type. For Solid it builds new associative
 * hatches and inserts them into the document; for SolidHatch it reconfigures the queued hatches;
 * for Text it stores the patterns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixtador.Conversion.Files.Algorithms;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Framework.Shapes;
using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Shapes.Associations;
using Ixtador.Framework.Misc;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Shapes.Manipulator;


sealed class FillProcessor : IProcessingAlgorithm
{
    #region attributes
    /// <summary>
    /// Maps each filling type to its queued boundary lists, in queue order; each inner list becomes
    /// the boundary of one hatch.
    /// </summary>
    Dictionary<FillingShapeType, IList<IList<IxtadorShape>>> _shapes;
    /// <summary>
    /// Set by the latest QueueShapes call that had a non-empty list; AddSolidShape reads its layers
    /// and associations.
    /// </summary>
    ShapeDocument _shapeDocument;
    ProcessingType _TypeOfProcess;
    /// <summary>
    /// Hatches from QueueHatch in arrival order; AddSolidShapeHatch pairs the i-th SolidHatch
    /// boundary list with the i-th entry here.
    /// </summary>
    readonly List<IxtadorHatch> _solidHatches;
    readonly IList<HatchPattern> _hatchPatterns;
    #endregion

    #region events;
    #region FilledShape;
    /// <summary>
    /// Backing delegate of the filled-shape event; CreateFilledShape does nothing while it is null.
    /// </summary>
    EventHandler<FilledShapeEventArgs> __FilledShape;

    public void AddFilledShapeHandler(EventHandler<FilledShapeEventArgs> value)
    {
        EventHandler<FilledShapeEventArgs> filledShapeHandler;
        EventHandler<FilledShapeEventArgs> currentFilledShapeHandler = __FilledShape;
        // Lock-free add: combine onto a snapshot and publish only if the field still holds that
        // snapshot, otherwise retry with the value another thread wrote.
        do
        {
            filledShapeHandler = currentFilledShapeHandler;
            EventHandler<FilledShapeEventArgs> newHandler = (EventHandler<FilledShapeEventArgs>)Delegate.Combine(filledShapeHandler, value);
            currentFilledShapeHandler = System.Threading.Interlocked.CompareExchange(ref __FilledShape, newHandler, filledShapeHandler);
        }
        while (currentFilledShapeHandler != filledShapeHandler);
    }

    public void RemoveFilledShapeHandler(EventHandler<FilledShapeEventArgs> value)
    {
        EventHandler<FilledShapeEventArgs> filledShapeHandler;
        EventHandler<FilledShapeEventArgs> currentFilledShapeHandler = __FilledShape;
        do
        {
            // Same retry loop as the add method; removing the last handler leaves the field null.
            filledShapeHandler = currentFilledShapeHandler;
            EventHandler<FilledShapeEventArgs> newHandler = (EventHandler<FilledShapeEventArgs>)Delegate.Remove(filledShapeHandler, value);
            currentFilledShapeHandler = System.Threading.Interlocked.CompareExchange(ref __FilledShape, newHandler, filledShapeHandler);
        }
        while (currentFilledShapeHandler != filledShapeHandler);
    }
    #endregion
    #endregion

    #region constructors;
    public FillProcessor()
    {
        // Defaults to Post; can be changed through TypeOfProcess.
        _TypeOfProcess = ProcessingType.Post;
        _shapes = new Dictionary<FillingShapeType, IList<IList<IxtadorShape>>>();
        _solidHatches = new List<IxtadorHatch>();
        _hatchPatterns = new List<HatchPattern>();
    }
    #endregion

    #region methods
    #region public;
    public void QueueShapes(FillingShapeType fillingShapeType, IList<IxtadorShape> shapes, ShapeDocument shapeDocument)
    {
        // Empty lists are ignored entirely, so they neither create a dictionary entry nor replace
        // the stored document.
        if (shapes.Count > 0)
        {
            AddShapeToList(fillingShapeType, shapes);
            _shapeDocument = shapeDocument;
        }
    }

    public void QueueHatch(FillingShapeType fillingShapeType, IList<IxtadorShape> shapes, IxtadorHatch solidHatch)
    {
        // A null hatch drops the whole call, including its shapes.
        if ((solidHatch != null))
        {
            AddShapeToList(fillingShapeType, shapes);
            _solidHatches.Add(solidHatch);
        }
    }


    #endregion

    #region private
    void CreateFilledShape()
    {
        Dictionary<FillingShapeType, IList<IList<IxtadorShape>>>.Enumerator enumerator;
        KeyValuePair<FillingShapeType, IList<IList<IxtadorShape>>> actualElement;

        // No subscriber or no queued shapes means no event and no hatches.
        if ((__FilledShape != null) && (_shapes.Count > 0))
        {
            FilledShapeEventArgs eventArgs = new FilledShapeEventArgs();
            enumerator = _shapes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                //jeżeli został utworzony słownik w słowniku shapes dla danego filling type - to znaczy, że coś do niego dodano z shape
                actualElement = enumerator.Current;
                if (actualElement.Value.Count <= 0)
                    continue;

                // Each type with shapes gets an empty pattern list for handlers to fill.
                eventArgs.FillingShapeList.Add(actualElement.Key, new List<HatchPattern>());
            }

            // Handlers run synchronously, so the patterns they add are already in place for the
            // second pass below.
            __FilledShape(this, eventArgs);

            enumerator = _shapes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                actualElement = enumerator.Current;
                // Looks up, by key, the pattern list created in the first pass.
                CreateShape(actualElement.Key, actualElement.Value, eventArgs.FillingShapeList[actualElement.Key]);
            }
        }
    }

    void AddShapeToList(FillingShapeType shapeType, IList<IxtadorShape> shapes)
    {
        IList<IList<IxtadorShape>> tempList;
        // Example: two QueueShapes calls for Solid give one Solid entry holding two inner lists.
        if (_shapes.ContainsKey(shapeType))
        {
            tempList = _shapes[shapeType];
            tempList.Add(shapes);
        }
        else
        {
            tempList = new List<IList<IxtadorShape>>();
            tempList.Add(shapes);
            _shapes.Add(shapeType, tempList);
        }
    }

    void CreateShape(FillingShapeType shapeType, IList<IList<IxtadorShape>> shapes, IList<HatchPattern> hatches)
    {
        // If no handler supplied patterns for this type, its queued shapes stay untouched.
        if (hatches.Count <= 0)
            return;

        // Filling types other than these three are left unhandled here.
        switch (shapeType)
        {
            case FillingShapeType.Solid:
                AddSolidShape(shapes, hatches);
                break;
            case FillingShapeType.SolidHatch:
                AddSolidShapeHatch(shapes, hatches);
                break;
            case FillingShapeType.Text:
                SetHatchesForText(hatches);
                break;
        }
    }

    void AddSolidShape(IList<IList<IxtadorShape>> shapes, IList<HatchPattern> hatches)
    {
        IxtadorHatch ixtadorHatch;
        IList<IxtadorShape> actList;
        int neiStartIndex;

        for (int i = 0; i < shapes.Count;i++ )
        {
            actList = shapes[i];
            // Every inner list gets a fresh hatch from the factory, with its patterns and
            // boundaries replaced rather than appended.
            ixtadorHatch = (IxtadorHatch)ShapeFactory.CreateShape(IxtadorShapeType.IxtadorHatch);
            ixtadorHatch.ClearHatchPatterns();
            ixtadorHatch.AddHatchPatterns(hatches);
            ixtadorHatch.ClearBoundaryShapes(); 
            ixtadorHatch.AddBoundaryShapes(actList);

            ShapeCompositeIndexSearcher shapeCompositeIndexSearcher = new ShapeCompositeIndexSearcher(_shapeDocument);
            if (shapeCompositeIndexSearcher != null)
            {
                ixtadorHatch.Associativity = true;

                IShapeAssociationHandler shapeAssociationHandler;

                // Each boundary shape gets its own hatch association handler, registered with the
                // document under that shape.
                foreach (IxtadorShape actShape in actList)
                {
                    shapeAssociationHandler = ShapeFactory.GetAssociationHandler(IxtadorAssociationHandlerType.Hatch, _shapeDocument);
                    shapeAssociationHandler.Initialize(ixtadorHatch, actShape);
                    _shapeDocument.ShapeAssociations.Register(actShape, shapeAssociationHandler);

                    ixtadorHatch.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.Hatch);
                }

                // The last boundary shape fixes the layer and position. Example: if it sits at
                // index 4 on layer 2, the hatch goes to index 5 on layer 2, and later shapes shift
                // up.
                CompositeIndex shapeCompositeIndex = shapeCompositeIndexSearcher.FindShapeIndex(actList[actList.Count - 1]);
                neiStartIndex = shapeCompositeIndex.ShapeIndex + 1;

                _shapeDocument.LayerList[shapeCompositeIndex.LayerIndex].ShapeList.Insert(neiStartIndex, ixtadorHatch);
            }
        }
    }

    void AddSolidShapeHatch(IList<IList<IxtadorShape>> shapes, IList<HatchPattern> hatches)
    {
        IList<IxtadorShape> actList;
        IxtadorHatch ixtadorHatch;

        for (int i = 0; i < shapes.Count;i++ )
        {
            actList = shapes[i];
            // Requires at least shapes.Count queued hatches; the i-th boundary list goes to the
            // i-th hatch.
            ixtadorHatch = _solidHatches[i];
            ixtadorHatch.ClearHatchPatterns();
            ixtadorHatch.AddHatchPatterns(hatches);
            ixtadorHatch.ClearBoundaryShapes();
            ixtadorHatch.AddBoundaryShapes(actList);
            // These existing hatches stay non-associative, unlike the ones built in AddSolidShape.
            ixtadorHatch.Associativity = false;
        }
    }

    void SetHatchesForText(IList<HatchPattern> hatches)
    {
        // Patterns are appended, so repeated processing runs accumulate them in _hatchPatterns.
        for (int i = 0; i < hatches.Count;i++ )
        {
            _hatchPatterns.Add(hatches[i]);
            continue;
        }
    }

    #endregion

    #endregion

    #region Implementation of IProcessingAlgorithm;
    public ProcessingType TypeOfProcess
    {
        get
        {
            return _TypeOfProcess;
        }
        set
        {
            _TypeOfProcess = value;
        }
    }

    public bool IgnoreSameProcesses
    {
        get
        {
            // Always true.
            return true;
        }
    }

    public void InvokeProcessing()
    {
        // The only public path into the fill work.
        CreateFilledShape();
    }
    #endregion
}
