/*
 * Contracts for getting and setting values by property name and for building an entity document.
 * EntityDocument implements IEntityCreate: objects are created, added with AddToList and finished
 * with ReadComplete, which resolves block references.
 */
using System.Collections;

namespace LORDERIA.ObjectLibrary
{
	public interface IDialogValueGetter
	{
		object GetProperty(string propertyName);

		void Initialize();

		void SetProperty(string propertyName, object propertyValue);

		bool ResultValid { get;}
	}

	public interface IDynamicProperties
	{
		// Methods:

		bool AddProperty(string propertyName);
		bool AddProperty(string propertyName, object val);
		object GetProperty(string propertyName);
		bool IsPropertyAdded(string propertyName);
		bool RemoveProperty(string propertyName);

		bool SetProperty(string propertyName, object val);
	}

	public interface IEntityCreate
	{
		/// <summary>
		/// Each overload takes its argument by ref. The EntityDocument implementation returns false
		/// only for null.
		/// </summary>
		bool AddToList(ref LORDERIABlock blk);

		bool AddToList(ref LORDERIAEntity ety);

		bool AddToList(ref LORDERIALayer lyr);

		bool AddToList(ref LORDERIAStyle stl);

		bool ClearDocument();

		LORDERIAEntity CreateEntity(EN_EntityType type);

		object CreateEntity(EN_OtherObjectType objType);

		void DeleteFromList(LORDERIAEntity ety);

		void DeleteFromList(LORDERIALayer ety);

		LORDERIAHeader GetHeader();

		void ReadComplete();

		void SetWriterFileList(ArrayList fileList);
	}
}
