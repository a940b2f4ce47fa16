/*
 * Builds two entities, has each one write into a single UDM generator bound to the given path,
 * then saves that generator.
 */
using System;
using System.Data.OleDb;
using LORDERIA.SharedCS;
using System.Collections;

using LORDERIA.UDM;
namespace LORDERIA.ObjectLibrary
{
    public class HM_DAL_UdmGenerator_TEST
    {
        public static Int32 GenerateUDM(String strFilePath)
        {

            ArrayList allEntityList = new ArrayList();

            LORDERIAEntity_1 e1 = new LORDERIAEntity_1();
            LORDERIAEntity_2 e2 = new LORDERIAEntity_2();

            allEntityList.Add(e1);
            allEntityList.Add(e2);


            LORDERIA.UDM.HM_DAL_UdmGenerator universalDataModel
                = new LORDERIA.UDM.HM_DAL_UdmGenerator(strFilePath);

            Int32 intBinCount = 0;
            // The same generator is passed to each entity by ref, and the counts that UDMGenBin
            // returns are summed.
            foreach (LORDERIAEntity lorderiaEntity in allEntityList)
            {
                intBinCount += lorderiaEntity.UDMGenBin(ref universalDataModel);
            }

            // Saving comes only after every entity has run.
            universalDataModel.SaveToFile();


            return 0;
        }
    }

}
