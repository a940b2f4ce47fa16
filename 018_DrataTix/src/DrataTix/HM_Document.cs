/*
 * Wraps a shape document so that its layer list travels with standard .NET serialization.
 * GetObjectData writes the list under the key "layerList", and the private deserialization
 * constructor reads it back under that same key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lorderia.Framework.Shapes;

namespace DrataTix
{
	[Serializable]
	public class HM_Document : ShapeDocument
	{
		#region  "Serializable Document"

		public HM_Document()
		{
		}
		/// <summary>
		/// Reads back the list that GetObjectData stored; the key string must match on both sides
		/// or loading fails.
		/// </summary>
		private HM_Document ( System.Runtime.Serialization.SerializationInfo info
								, System.Runtime.Serialization.StreamingContext context )
									: base(info, context)
		{
			// Deserialize layers
			this.layerList = (List<LorderiaLayer>)info.GetValue("layerList", typeof(List<LorderiaLayer>));
		}
		//New way of serializing this object
		public override void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			//Serialize Layer property
			info.AddValue("layerList",this.layerList);
		}

		#endregion


		/// <summary>
		/// Returns the layer list held by the document itself, not a copy, so callers' changes
		/// affect the document.
		/// </summary>
		public List<LorderiaLayer> Get_Layers()
		{
			return this.layerList;
		}
	}
}
