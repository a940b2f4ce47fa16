using System;
using LORDERIA.ObjectLibrary.DataStructures;
using System.Collections;
namespace LORDERIA.ObjectLibrary
{
    /// <summary>
    /// Each overload returns the sectioned entities as a new ArrayList, and progress is reported
    /// through UpdateProgress.
    /// </summary>
    public interface ISectioning
    {
        event UpdateProgressCallBack UpdateProgress;

        ArrayList VitrageSectioning(ArrayList entityList, ArrayList polygonList);
        
        /// <summary>
        /// perform Vitrage sectioning on a list of entities using sectioning
        /// on a Half Edge Structure.
        /// </summary>
        /// <param name="entityList">Entities list on which Vitrage sectioning need be performed</param>
        /// <param name="heStruct">Foundamental Structure to select an entity into polygons</param>
        /// <returns>Sectioned entities after sectioning</returns>
        ArrayList VitrageSectioning(ArrayList entityList, HalfEdgeStructure heStruct);
        
        /// <summary>
        /// The entities are given as a flat float array in place of an entity list.
        /// </summary>
        ArrayList VitrageSectioning( float [] cbnList, HalfEdgeStructure heStruct);
        
        /// <summary>
        /// Splits the entities on a grid that has these horizontal and vertical spacings.
        /// </summary>
        ArrayList RectangularSectioning(ArrayList entityList, double xSpacing, double ySpacing);
    }

    /// <summary>
    /// IDialogValueGetter interface defines methods and properties to be implemented
    /// by a class to set and get various dialog values.
    /// </summary>
    public interface IDialogValueGetter
    {
        #region Public Methods

        /// <summary>
        /// Sets all values to their respective default values
        /// </summary>
        void Initialize();

        /// <summary>
        /// Gets the values of user selected dialog properties
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns>Value of the property. In case, property is not defined
        /// for the user, NULL Object will be retured. Calling function should
        /// explicitly check for null value before accessing the property value.</returns>
        Object GetProperty(string propertyName);

        /// <summary>
        /// Sets the user values of dialog properties
        /// </summary>
        /// <param name="propertyName">Property name</param>
        /// <param name="propertyValue">Property value</param>
        void SetProperty(string propertyName, Object propertyValue);
        #endregion

        #region Public Properties

        /// <summary>
        /// Checks whether user has entered valid information and resulting
        /// information could be used for further processing.
        /// </summary>
        bool ResultValid
        {
            get;
        }

        #endregion
    }

    
    /// <summary>
    /// The bool results tell whether an add, remove or set took effect.
    /// </summary>
    public interface IDynamicProperties
    {
        bool AddProperty(string propertyName);
        
        bool RemoveProperty(string propertyName);
        
        bool SetProperty(string propertyName, Object val);
        
        Object GetProperty(string propertyName);
        
        bool IsPropertyAdded(string propertyName);
        
        /// <summary>
        /// Adds the property and sets its starting value in a single call.
        /// </summary>
        bool AddProperty(string propertyName, Object val);
    }


    /// <summary>
    /// An entity reader builds entities through the IEntityCreate that SetDocumentInterface
    /// supplies, so that interface should be set before Read is called.
    /// </summary>
    public interface IEntityRead
    {
        bool Read(string FileName);
        
   	    bool Read(System.IO.StreamReader fileStream);
   	    
        string[] SupportedFileTypes();
        
        /// <summary>
        /// The argument is passed by ref, so the implementation may swap the caller's reference.
        /// </summary>
        void SetDocumentInterface(ref IEntityCreate EtyCreate);
        
        void AddFileReadSetting(EN_FileExportSettings setting, Object setingValue);
    }
    /// <summary>
    /// IEntityWrite
    /// </summary>
    public interface IEntityWrite
    {
        /// <summary>
        /// The tolerance applied when curves are fitted during export.
        /// </summary>
        double CurveFitTolerance
        {
            get;
            set;
        }
        
        string[] SupportedFileTypes();

        /// <summary>
        /// The overloads without an entity list export what the document interface supplies, so
        /// SetDocumentInterface should be called first.
        /// </summary>
        bool ExportFile();
        
        bool ExportFile(Boolean realTime);
      
        bool ExportFile(string fileName, Boolean realTime);
        
        bool ExportFile(ArrayList entityList, string fileName, Boolean realTime);
        
        /// <summary>
        /// Scale and accuracy are extra export inputs beyond the file name and the real-time flag.
        /// </summary>
        bool ExportFile(string fileName, bool realTime, double scale, int accuracy);
        
        void SetDocumentInterface(ref IEntityDocumentAccess documentAccess);
        
        void AddExportingSetting (EN_FileExportSettings setting, Object setingValue);
    }
    
    /// <summary>
    /// Lets writers and views read document contents without being able to change them.
    /// </summary>
    public interface IEntityDocumentAccess
    {
        /// <summary>
        /// Gets the Entity/Layer/Block/Style List
        /// </summary>
        /// <returns></returns>
        ArrayList GetObjectList(EN_ListType listType);

        LORDERIAHeader GetHeader();
    }

  /// <summary>
    /// IEntityCreate
  /// </summary>
    public interface IEntityCreate
    {
		/// <param name="type">LORDERIAEntity type</param>
		LORDERIAEntity CreateEntity(EN_EntityType type);
		
	    /// <summary>
	    /// Returns an object that is not typed as an entity, so callers cast it according to
	    /// objType.
	    /// </summary>
	    Object CreateEntity(EN_OtherObjectType objType);
	    
	    /// <summary>
	    /// Objects are passed by ref, so an implementation may replace the caller's reference.
	    /// </summary>
	    bool AddToList(ref LORDERIAEntity ety);
	    
	    bool AddToList(ref LORDERIAStyle stl);
	    
	    bool AddToList(ref LORDERIALayer lyr);
	    
	    bool AddToList(ref LORDERIABlock blk);
	    
	    void SetWriterFileList(ArrayList fileList);
	    
	    void DeleteFromList(LORDERIAEntity ety);
	    
	    void DeleteFromList(LORDERIALayer ety);

        bool ClearDocument();
        
        LORDERIAHeader GetHeader();
        
        /// <summary>
        /// Called once a reader has finished adding objects to the document.
        /// </summary>
        void ReadComplete();
    }
    
    /// <summary>
    /// The signature given through AssignSignature identifies this receiver.
    /// </summary>
    public interface INotify_able
    {
        void Notify(LORDERIANotifyArguments notifyArgs);
        
        void AssignSignature(int signature);
    }

    /// <summary>
    /// A view gets change notices through Notify and reads the document through its access
    /// interface.
    /// </summary>
    public interface IEntityView : LORDERIA.ObjectLibrary.INotify_able
    {
        void SetDocumentInterface(ref IEntityDocumentAccess DocumentAccess);
        
        void SetNotifyInterface(ref INotify_able notifyObj);
        
        void AddLORDERIAEntity (LORDERIAEntity lorderiaEntity);
        
        /// <summary>
        /// AddNewEntity is separate from AddLORDERIAEntity, in line with the ADD and ADDNEW
        /// actions.
        /// </summary>
        void AddNewEntity(LORDERIAEntity lorderiaEntity);
        
        void AddLayer(LORDERIALayer lorderiaLayer);
        
        void NewDrawing();
        
        void InvalidateDrawing();
        
        void UpdateDrawing();
    }
    
    public interface IEntityViewActions
    {
        void PanWindow();
        
        void ZoomInWindow();
        
        void ZoomOutWindow();
        
        void ZoomFitToWindow();
        
        /// <summary>
        /// The zoom factor and view origin together map drawing coordinates to the window.
        /// </summary>
        double GetZoomFactor();
        
        LORDERIAPointEx GetViewOrigin();
        
        EN_UnitType GetUnitType();
    }



    /// <summary>
    /// ClearErrorInformation resets the state that GetErrorString reports.
    /// </summary>
    public interface IErrorInfoProvider
    {
        void ClearErrorInformation();
        
        string GetErrorString();
    }

}
