/*
 * Describes a text item whose value comes from one column of a database table or stored procedure,
 * and turns that description into XML and into pieces of script and SQL text. The connection,
 * table, column, keys and input parameters are set through properties, AddKeys and InputVars.
 * GetXmlElement and SetXmlElement store and restore all of them, plus the current value and row.
 * The Create methods build text from the same state: CreateFieldNames gives the column and
 * ordering part, and CreateWhereClause gives a key filter whose values come from script variables
 * named by the input parameters. The other two give user prompts and a joined variable list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Excel.Xml;

namespace TORMENEX
{
	/// <summary>
	/// Summary description for DBTextType.
	/// </summary>
	public class DBTextType : CTextType
	{
        /// <summary>
        /// This is the ODBC Database connection String
        /// </summary>
        private string connectionString;

        private bool isStoredProc = false;

        /// <summary>
        /// This is the name of the Table in the database
        /// </summary>
        private string name;

        /// <summary>
        /// This is the column name of the field we wish to mark from the table
        /// </summary>
        private string fieldName;

        
        /// <summary>
        /// If this flag is set it will place a CC to the output file after the text (Used in Serialisation)
        /// </summary>
        bool batchmode = true;

        /// <summary>
        /// This is a list of input parameters that we would have gathered from the TextType
        /// </summary>
        ArrayList inputVars;

        /// <summary>
        /// A new object starts at 0, but SetXmlElement sets 1 when the databaseType attribute is
        /// absent.
        /// </summary>
        int dbType = 0;

        /// <summary>
        /// Last value and row position, saved and restored with the element as curvalue and curRow.
        /// </summary>
        string currentValue = "";

        long currentRow = 0;


        /// <summary>
        /// Key columns. CreateFieldNames uses them for selection and ordering, and
        /// CreateWhereClause pairs key i with input parameter i.
        /// </summary>
        List<DBKey> keys;

		public DBTextType()
			: base()
		{
			// Runs after the base constructor, so this Type value replaces any value set there.
			Type = ETextType.DatabaseField;
			inputVars = new ArrayList();
            keys = new List<DBKey>();
		}


        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }

        }


        public bool IsStoredProc
        {
            get
            {
                return isStoredProc;
            }
            set
            {
                isStoredProc = value;
            }
        }


        public string TableName
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        public string FieldName
        {
            get
            {
                return fieldName;
            }
            set
            {
                fieldName = value;
            }
        }


        public bool Batchmode
        {
            get { return batchmode; }
            set { batchmode = value; }
        }



        public int DatabaseType
        {
            get { return dbType; }
            set { dbType = value; }
        }

        public string CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; }
        }

        public long CurrentRow
        {
            get { return currentRow; }
            set { currentRow = value; }
        }

        public ArrayList InputVars
		{
			get{ return  inputVars;}
			set{ inputVars = value ;}
		}
        /// <summary>
        /// Clears the current keys and copies the non-null entries in order, so [k1, null, k2]
        /// leaves [k1, k2]; the caller's list itself is not kept.
        /// </summary>
        public void AddKeys(List<DBKey> varList)
        {
            if (keys == null)
                keys = new List<DBKey>();
            else
                keys.Clear();
            
            for (int i = 0; i < varList.Count; i++)
            {
                if (varList[i] != null)
                {
                    keys.Add(varList[i]);
                }
            }
        }
        /// <summary>
        /// Returns null for an index at or past the end instead of throwing.
        /// </summary>
        public object getInputVars(int p)
        {
            if (p < inputVars.Count)
                return inputVars[p];
            else
                return null;
        }
		/// <summary>
		/// Adds this type's settings to the element built by the base class. They go in as
		/// attributes and two child elements, InputParams and DBKeys. Both children are written
		/// even when empty, so SetXmlElement finds them in any output of this method. The table
		/// name goes into "name" and the field name into "outvar".
		/// </summary>
		public override XmlElementPlus GetXmlElement(XmlDataDocumentPlus xmlDocument, string name)
		{
			XmlElementPlus xmlElement=base.GetXmlElement(xmlDocument, name);
            xmlElement.SetAttributeEnum("type", Type);
            xmlElement.SetAttributeString("file", FileName);
            xmlElement.SetAttributeString("text", Text);
            xmlElement.SetAttributeString("connection", connectionString);
			xmlElement.SetAttributeBool("isProc",isStoredProc);
			xmlElement.SetAttributeBool("batchmode",batchmode);
			xmlElement.SetAttributeString("name",TableName);
            xmlElement.SetAttributeString("curvalue", currentValue);
            xmlElement.SetAttributeString("curRow", currentRow.ToString());

			XmlElementPlus node=xmlDocument.CreateElement("InputParams",(int)XmlNodeType.Element);
			if(inputVars!=null)
			{
				// foreach casts each entry to InputParam and throws on an entry of any other type.
				foreach(InputParam pSettings in inputVars)
				{
					node.AppendChild(pSettings.GetXmlElement(xmlDocument,"InputParam"));
				}
			}
			xmlElement.AppendChild(node);
            xmlElement.SetAttributeString("outvar", FieldName);


            XmlElementPlus node2 = xmlDocument.CreateElement("DBKeys", (int)XmlNodeType.Element);
            if (keys != null)
            {
                foreach (DBKey key in keys)
                {
                    node2.AppendChild(key.GetXmlElement(xmlDocument, "dbKey"));
                }
            }
            xmlElement.AppendChild(node2);
            xmlElement.SetAttributeInt("databaseType", dbType);

			return xmlElement;

		}

		/// <summary>
		/// Reads back what GetXmlElement writes. batchmode defaults to true and databaseType to 1
		/// when missing. curRow must hold integer text or long.Parse throws.
		/// </summary>
		public override void SetXmlElement(XmlElementPlus xmlElement)
		{
            FileName = xmlElement.GetAttributeString("file");
            Text = xmlElement.GetAttributeString("text");
            connectionString = xmlElement.GetAttributeString("connection");
			isStoredProc=xmlElement.GetAttributeBool("isProc");
			batchmode=xmlElement.GetAttributeBool("batchmode",true);
			TableName=xmlElement.GetAttributeString("name");
            currentValue = xmlElement.GetAttributeString("curvalue");
            currentRow = long.Parse(xmlElement.GetAttributeString("curRow"));
			FieldName = xmlElement.GetAttributeString("outvar");

			// Existing input parameters are discarded before those in the element are added.
			inputVars.Clear();
			XmlElementPlus node=xmlElement.SelectSingleNode("InputParams");
			if(node!=null)
			{
				foreach(XmlElementPlus nd in node.SelectNodes("InputParam"))
				{
					InputParam param = new InputParam();
					param.SetXmlElement(nd);
					inputVars.Add(param);
				}
			}

            node = xmlElement.SelectSingleNode("DBKeys");
            if (node != null)
            {
                foreach (XmlElementPlus nd in node.SelectNodes("dbKey"))
                {
                    DBKey key = new DBKey();
                    key.SetXmlElement(nd);
                    keys.Add(key);
                }
            }

            dbType = xmlElement.GetAttributeInt("databaseType", 1);
		}


        /// <summary>
        /// Builds the column list and both orderings. The field comes first, then every key whose
        /// name is non-empty and differs from the field. Each key is sorted ASC in the inner order
        /// and DESC, prefixed with A., in the outer one. With field Serial, table Parts and key Id
        /// the result is "[Serial] , [Id] FROM [Parts] order by [Id] ASC) as A order by A.[Id]
        /// DESC". The text closes a parenthesis and names the derived table A without opening
        /// either, so it must follow text that opens them.
        /// </summary>
        public string CreateFieldNames()
        {
            string sqlStatement="";

            sqlStatement="{0} FROM [{1}] order by {2}) as A order by {3}";

            string selclause="[" + fieldName + "]";
            string orderclause="";
            string orderdesc="";
            if (keys != null && keys.Count > 0)
            {
                for (int i = 0; i < keys.Count; i++)
                {
                    string kname=keys[i].Name;
                    if (kname != "" && kname != fieldName)
                    {
                        selclause = selclause == "" ? ", [" + kname + "]": selclause + " , [" + kname + "]";
                        orderclause = orderclause == "" ? "[" + kname + "] ASC" : orderclause + " ,[" + kname + "] ASC";
                        orderdesc = orderdesc == "" ? "A.[" + kname + "] DESC" : orderdesc + " ,A.[" + kname + "] DESC";
                    }
                }
            }
            // With no usable key, the field gives both orderings, e.g. "[Serial] ASC" and
            // "A.[Serial] DESC".
            if (orderclause == "")
            {
                orderclause = "[" + fieldName + "] ASC";
                orderdesc = "A.[" + fieldName + "] DESC";
            }

            sqlStatement = string.Format(sqlStatement, selclause, name, orderclause, orderdesc);

            return sqlStatement;
        }

		public List<DBKey> DBKeys
		{
			get{return keys;}
		}
        public string CreateInputPromptsList()
        {
            string list="";
            if (inputVars != null)
            {
                for (int i = 0; i < inputVars.Count; i++)
                {
                    InputParam inputParam = (InputParam)inputVars[i];
                    if (inputParam != null && inputParam.IsPromptUser)
                    {
                        list= list + inputParam.VariableName + " = Messagebox( \"Enter variable [" + inputParam.Name.Substring(1) + "] " + inputParam.VariableName +  "\")\r\n";
                    }
                }
            }
            return list;

        }

        /// <summary>
        /// Joins every variable name with a quoted comma after each one; variables a and b give
        /// a+","+b+ ",".
        /// </summary>
        public string CreateInputList()
        {
            string list="";
            foreach (InputParam inputParam in inputVars)
            {
                list = list == "" ? " " + inputParam.VariableName + "+\",\"" : list + "+" + inputParam.VariableName + "+ \",\" ";
            }

            return list;
        }

        /// <summary>
        /// False for an index past the end or a null entry, otherwise that entry's IsPromptUser.
        /// </summary>
        public bool isInputVarPrompt(int p)
        {
            if (p < inputVars.Count && inputVars[p] != null)
                return ((InputParam)inputVars[p]).IsPromptUser;
            else
                return false;
        }

        /// <summary>
        /// Builds a WHERE clause for script text, comparing key i with the variable of input
        /// parameter i. The value is quoted with single quotes unless the key is numeric. A numeric
        /// key Id with variable v gives  Where [Id] = " + v + "; a text key Lot with w then adds
        /// AND [Lot] = '" +w + "'. Nothing is built when there are no input parameters. The loop
        /// runs over keys, so inputVars needs an entry at each key index, and null keys are skipped
        /// but still use up their index.
        /// </summary>
        public string CreateWhereClause()
        {
            string list = "";
            if (inputVars != null && inputVars.Count > 0)
            {
                for (int i = 0; i < keys.Count; i++)
                {
                    if (keys[i] != null)
                    {
                        if (keys[i].IsNumeric)
                            list = list == "" ? " Where [" + keys[i].Name + "] = \" + " + ((InputParam)inputVars[i]).VariableName + " + \"" : list + " AND [" + keys[i].Name + "] =\" +" + ((InputParam)inputVars[i]).VariableName + " + \"";
                        else
                            list = list == "" ? " Where [" + keys[i].Name + "] = '\" + " + ((InputParam)inputVars[i]).VariableName + " + \"'" : list + " AND [" + keys[i].Name + "] = '\" +" + ((InputParam)inputVars[i]).VariableName + " + \"'";
                    }
                }
            }

            return list;
        }

    }
}
