using Ixtador.Conversion.Files.EventArguments;
using Ixtador.Conversion.Files.Misc;
using Ixtador.Conversion.Files.Readers;
using Ixtador.Framework.Factory;
using Ixtador.Framework.Hatch;
using Ixtador.Framework.Shapes;
using Ixtador.Framework.Shapes.Manipulator;
using System;
using System.Collections.Generic;

namespace Ixtador.Conversion.Files.Algorithms
{
  /// <summary>
  /// Shape filling implementation - receive filled shape from file reader
  /// </summary>
  /// <seealso cref="Ixtador.Conversion.Files.Algorithms.IProcessingAlgorithm" />
  internal class ShapeFilling: IProcessingAlgorithm
  {
    #region fields
    /// <summary>
    /// Keyed by fill type; each entry holds one boundary list per filled region, in the order they
    /// were added.
    /// </summary>
    private Dictionary<FillingShapeType, IList<IList<IxtadorShape>>> fillingShapes;

    private ShapeDocument documentOfShapes;

    private ProcessingType type;

    /// <summary>
    /// Filled in step with the SolidHatch boundary lists, so boundary list i belongs to hatch i.
    /// </summary>
    private List<IxtadorHatch> hatchShapes;

    /// <summary>
    /// Gathers the patterns returned for the Text fill type; nothing in this class reads it back.
    /// </summary>
    private IList<HatchPattern> textHatchPatternList;

    private FileReader fileReader;
    #endregion fields


    #region event
    private event EventHandler<FilledShapeEventArgs> filledShapeFound;

    /// <summary>
      /// Occurs when [filled shape founded].
    /// </summary>
    public event EventHandler<FilledShapeEventArgs> FilledShapeFound
    {
      add
      {
        filledShapeFound += value;
      }
      remove
      {
        filledShapeFound -= value;
      }
    }
    #endregion event

    #region constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ShapeFilling"/> class.
    /// </summary>
    /// <param name="fileReader">The file reader.</param>
    public ShapeFilling(FileReader fileReader)
    {
      type = ProcessingType.Post;
      fillingShapes = new Dictionary<FillingShapeType, IList<IList<IxtadorShape>>>();
      hatchShapes = new List<IxtadorHatch>();
      textHatchPatternList = new List<HatchPattern>();
      this.fileReader = fileReader;
    }
    #endregion constructors

    #region properties

    /// <summary>
    /// Gets or sets the type of process.
    /// </summary>
    /// <value>
    /// The type of process.
    /// </value>
    public ProcessingType TypeOfProcess
    {
      get
      {
        return type;
      }
      set
      {
        type = value;
      }
    }

    /// <summary>
    /// Gets a value indicating whether [ignore same processes].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [ignore same processes]; otherwise, <c>false</c>.
    /// </value>
    public bool IgnoreSameProcesses
    {
      get
      {
        return true;
      }
    }

    #endregion properties

    #region methods
    /// <summary>
    /// Sets the filling shape information.
    /// </summary>
    /// <param name="typeOfFillingShape">The type of filling shape.</param>
    /// <param name="shapeList">The shape list.</param>
    /// <param name="shapeDocument">The shape document.</param>
    public void SetFillingShapeInformation(FillingShapeType typeOfFillingShape, IList<IxtadorShape> shapeList,
      ShapeDocument shapeDocument)
    {
      if (shapeList.Count > 0)
      {
        AddFillingShapes(typeOfFillingShape, shapeList);
        // Only the last non-empty call sets the document, so all Solid boundaries are expected to
        // come from that one document.
        documentOfShapes = shapeDocument;
      }
    }

    /// <summary>
    /// Sets the filling hatch shape information.
    /// </summary>
    /// <param name="typeOfFillingShape">The type of filling shape.</param>
    /// <param name="boundaryShapeList">The boundary shape list.</param>
    /// <param name="hatchShape">The hatch shape.</param>
    public void SetFillingHatchShapeInformation(FillingShapeType typeOfFillingShape, IList<IxtadorShape> boundaryShapeList,
      IxtadorHatch hatchShape)
    {
      // A null hatch records nothing, so the boundary lists and hatchShapes stay the same length.
      if (hatchShape != null)
      {
        AddFillingShapes(typeOfFillingShape, boundaryShapeList);
        hatchShapes.Add(hatchShape);
      }
    }


    #region private methods
    /// <summary>
    /// Fills the shapes.
    /// </summary>
    private void FillShapes()
    {
      // With no listener or nothing gathered, the outlines stay in the document as they are.
      if (filledShapeFound != null && fillingShapes.Count > 0)
      {
        FilledShapeEventArgs filledShapeArgs = new FilledShapeEventArgs(fileReader.Units);

        foreach (KeyValuePair<FillingShapeType, IList<IList<IxtadorShape>>> typeAndShapes in fillingShapes)
        {
          if (typeAndShapes.Value.Count > 0)
          {
            // Only types that have at least one boundary list get an empty pattern list for the
            // listeners to fill in.
            filledShapeArgs.FillingShapeList.Add(typeAndShapes.Key, new List<HatchPattern>());
          }
        }

        // Listeners run synchronously here and must add their patterns to FillingShapeList before
        // the replacement pass below.
        filledShapeFound(this, filledShapeArgs);

        foreach (KeyValuePair<FillingShapeType, IList<IList<IxtadorShape>>> typeAndShapes in fillingShapes)
        {
          // A type with zero boundary lists has no key in FillingShapeList, so this lookup would
          // throw for it.
          ProcessPatternFilling(typeAndShapes.Key, typeAndShapes.Value, filledShapeArgs.FillingShapeList[typeAndShapes.Key]);
        }
      }
    }

    /// <summary>
    /// Adds the filling shapes.
    /// </summary>
    /// <param name="typeOfFillingShape">The type of filling shape.</param>
    /// <param name="boundaryShapeList">The boundary shape list.</param>
    private void AddFillingShapes(FillingShapeType typeOfFillingShape, IList<IxtadorShape> boundaryShapeList)
    {
      IList<IList<IxtadorShape>> shapeList;
      if (fillingShapes.ContainsKey(typeOfFillingShape))
      {
        shapeList = fillingShapes[typeOfFillingShape];
        shapeList.Add(boundaryShapeList);
      }
      else
      {
        shapeList = new List<IList<IxtadorShape>>();
        shapeList.Add(boundaryShapeList);
        fillingShapes.Add(typeOfFillingShape, shapeList);
      }
    }

    /// <summary>
    /// Processes the pattern filling.
    /// </summary>
    /// <param name="fillingShapeType">Type of the filling shape.</param>
    /// <param name="shapeLists">The shape lists.</param>
    /// <param name="hatchPatternList">The hatch pattern list.</param>
    private void ProcessPatternFilling(FillingShapeType fillingShapeType, IList<IList<IxtadorShape>> shapeLists, IList<HatchPattern> hatchPatternList)
    {
      // If no listener supplied patterns for this type, its outlines are left untouched.
      if (hatchPatternList.Count > 0)
      {
        switch (fillingShapeType)
        {
          case FillingShapeType.Solid:
            ProcessShapePatternFilling(shapeLists, hatchPatternList);
            break;

          case FillingShapeType.SolidHatch:
            ProcessHatchShapePatternFilling(shapeLists, hatchPatternList);
            break;

          case FillingShapeType.Text:
            ProcessTextShapePatternFilling(hatchPatternList);
            break;

          default:
            // No control
            break;
        }
      }
    }

    /// <summary>
    /// Processes the shape pattern filling.
    /// </summary>
    /// <param name="shapeLists">The shape lists.</param>
    /// <param name="hatchPatternList">The hatch pattern list.</param>
    private void ProcessShapePatternFilling(IList<IList<IxtadorShape>> shapeLists, IList<HatchPattern> hatchPatternList)
    {
      int shapeIndex = 0;
      int layerIndex = 0;

      for (int i = 0; i < shapeLists.Count; i++)
      {
        IList<IxtadorShape> boundaryList = shapeLists[i];

        // Solid outlines get a fresh hatch each, which takes the place of its boundary shapes in
        // the document.
        IxtadorHatch hatchShape = (IxtadorHatch)ShapeFactory.CreateShape(IxtadorShapeType.Hatch);

        hatchShape.ClearHatchPatterns();

        if (hatchPatternList.Count > 0)
        {
          List<HatchPattern> hatchPatternNewList = new List<HatchPattern>();
          foreach (HatchPattern hatchPattern in hatchPatternList)
          {
            // Each hatch gets its own clones, so editing one hatch's patterns does not change the
            // others or the listener's list.
            hatchPatternNewList.Add(hatchPattern.Clone());
          }
          hatchShape.AddHatchPatterns(hatchPatternNewList);
        }

        hatchShape.ClearBoundaryShapes();
        hatchShape.AddBoundaryShapes(boundaryList);
        hatchShape.Manipulator = ShapeFactory.GetManipulator(IxtadorManipulatorType.IxtadorHatchManipulator);
        // The searcher is created per region because the removals below shift the indexes of later
        // shapes.
        var indexSearcher = new ShapeCompositeIndexSearcher(documentOfShapes);
        if (indexSearcher != null)
        {
          hatchShape.Associativity = false;
          foreach (IxtadorShape shape in boundaryList)
          {
            // Every boundary shape must still be in the document; after each removal the next
            // lookup sees the shortened list.
            var currentShapeIndex = indexSearcher.FindShapeIndex(shape);
            shapeIndex = currentShapeIndex.ShapeIndex;
            layerIndex = currentShapeIndex.LayerIndex;
            documentOfShapes.LayerList[layerIndex].ShapeList.RemoveAt(currentShapeIndex.ShapeIndex);
          }
          // The hatch goes into the place of the last boundary shape removed, on that shape's
          // layer. For example, removing shapes at 5 and then 3 puts the hatch at index 3.
          documentOfShapes.LayerList[layerIndex].ShapeList.Insert(shapeIndex, hatchShape);
        }
      }
    }

    /// <summary>
    /// Processes the hatch shape pattern filling.
    /// </summary>
    /// <param name="shapeLists">The shape lists.</param>
    /// <param name="hatchPatternList">The hatch pattern list.</param>
    private void ProcessHatchShapePatternFilling(IList<IList<IxtadorShape>> shapeLists, IList<HatchPattern> hatchPatternList)
    {
      for (int i = 0; i < shapeLists.Count; i++)
      {
        IList<IxtadorShape> boundaryList = shapeLists[i];
        // Matches by position: boundary list i was added together with hatch i in
        // SetFillingHatchShapeInformation.
        IxtadorHatch hatchShape = hatchShapes[i];

        // Existing hatch objects are reused here, so old patterns and boundaries are cleared
        // before the new ones go in, and nothing is inserted into the document.
        hatchShape.ClearHatchPatterns();

        if (hatchPatternList.Count > 0)
        {
          List<HatchPattern> hatchPatternNewList = new List<HatchPattern>();
          foreach (HatchPattern hatchPattern in hatchPatternList)
          {
            hatchPatternNewList.Add(hatchPattern.Clone());
          }
          hatchShape.AddHatchPatterns(hatchPatternNewList);
        }

        hatchShape.ClearBoundaryShapes();
        hatchShape.AddBoundaryShapes(boundaryList);
        hatchShape.Associativity = false;
      }
    }

    /// <summary>
    /// Processes the text shape pattern filling.
    /// </summary>
    /// <param name="hatchPatternList">The hatch pattern list.</param>
    private void ProcessTextShapePatternFilling(IList<HatchPattern> hatchPatternList)
    {
      for (int i = 0; i < hatchPatternList.Count; i++)
      {
        textHatchPatternList.Add(hatchPatternList[i]);
      }
    }
    #endregion private methods
    #endregion methods

    #region IProcessingAlgorithm

    /// <summary>
    /// Invokes the processing.
    /// </summary>
    public void InvokeProcessing()
    {
      FillShapes();
    }
    #endregion IProcessingAlgorithm
  }
}
