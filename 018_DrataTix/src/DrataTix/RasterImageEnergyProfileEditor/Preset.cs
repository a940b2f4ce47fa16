using System;
using System.Collections.Generic;
using System.IO;
using Lorderia.Framework.Shapes;
using Lorderia.Framework.Serialize;

namespace DrataTix.RasterImageEnergyProfileEditor
{
/// <summary>
/// A named profile that reads any older version and always writes the latest, so every saved preset
/// is upgraded on its next save.
/// </summary>
internal class Preset
{
    // Versioning constants.
    private const Single Version1000 = 10F; // used to expire a version 1.0 format
    private const Single Version1200 = 12F; // adds scan bounds to save 
    private const Single Version1300 = 13F; // uses IEnergyProfileObject to save
    
    private string displayName;
    private IEnergyProfileObject energyProfile;

    public void Deserialize(BinaryReader reader)
    {
        Single version = reader.ReadSingle();
        if (version >= Version1300)
        {
            // The edit mode written by Serialize picks the concrete profile type before its own
            // data is read.
            energyProfile = EnergyProfileObjectFactory.CreateEnergyProfileObject((EnergyProfileEditMode)reader.ReadInt32(), null);
            energyProfile.Deserialize(reader, version);
        }
        else // read in v1000 format
        {
            // Read the description from the stream.
            string description = SerializeHelper.DeserializeStringAsBytes(reader);

            // Read the vertices from the stream.
            Int32 pointCount = reader.ReadInt32();
            List<LorderiaPoint> controlPoints = new List<LorderiaPoint>();
            // A count of zero or less reads no points and gives an empty Bezier curve.
            for (int i = 0; i < pointCount; i++)
            {
                LorderiaPoint point = new LorderiaPoint();
                point.X = reader.ReadSingle();
                point.Y = reader.ReadSingle();
                point.Z = reader.ReadSingle();
                controlPoints.Add(point);
            }

            // only used by scanLab systems.
            if (version >= Version1200)
            {
                // The bounds must still be read to move the stream past them, though they are then
                // discarded.
                int boundsCount = reader.ReadInt32();

                // now read in the actual bounds
                List<int> bounds = new List<int>();
                for (int i = 0; i < boundsCount; i++)
                {
                    bounds.Add(reader.ReadInt32());
                }
            }
        
            // create a Bezier Energy profile and set the control points
            energyProfile = EnergyProfileObjectFactory.CreateEnergyProfileObject(EnergyProfileEditMode.Bezier, null, controlPoints);
            // Older presets stored only a description and control points; they always become
            // Bezier profiles.
            energyProfile.Description = description;
        }
    }

    /// <summary>
    /// Writes the version, then the edit mode, then the profile data, in the order Deserialize
    /// expects.
    /// </summary>
    public void Serialize(BinaryWriter writer)
    {
        // always serialize in current version.
        writer.Write(LatestVersion);
        
        // ID the type for serialization
        writer.Write((int)energyProfile.EditMode);

        // now save the data.
        energyProfile.Serialize(writer);
    }

    #region Properties
    public string DisplayName
    {
        get { return displayName; }
        set { displayName = value; }
    }

    internal IEnergyProfileObject EnergyProfile
    {
        get { return energyProfile; }
        set { energyProfile = value; }
    }

    public static Single LatestVersion
    {
        get { return Version1300; }
    }
    #endregion
}
}
