/*
 * Builds the stored-procedure commands for barcode slip templates and their per-field properties,
 * and runs the query that lists them. The insert, update and delete builders only fill a
 * CommandParameter, which the caller must execute. FillData runs its select at once through
 * GetProc and returns the raw DataSet without mapping it to objects.
 */
namespace Retail.DataLayer
{
    using System.Data;
    using Retail.DataAccess;
    using Retail.Object;

    public class DLBarcodeSlips : CDataLayerBase
    {
        public CommandParameter sp_PB_BarcodeSlips_Insert(BarcodeSlips valueObject)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_BarcodeSlips_Insert");
                param.AddParameter("@Name", valueObject.Name);
                param.AddParameter("@StoreName", valueObject.StoreName);
                param.AddParameter("@Density", valueObject.Density);
                param.AddParameter("@Height", valueObject.Height);
                param.AddParameter("@Width", valueObject.Width);
                return param;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_PB_BarcodeSlips_Update(BarcodeSlips valueObject)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_BarcodeSlips_Update");
                param.AddParameter("@Id", valueObject.Id);
                param.AddParameter("@Name", valueObject.Name);
                param.AddParameter("@StoreName", valueObject.StoreName);
                param.AddParameter("@Density", valueObject.Density);
                param.AddParameter("@Height", valueObject.Height);
                param.AddParameter("@Width", valueObject.Width);
                return param;
            }
            catch
            {
                throw;
            }
        }

        public CommandParameter sp_PB_BarcodeSlipProperties_Insert(BarcodeSlipProperties valueObject)
        {
            CommandParameter param = new CommandParameter("sp_PB_BarcodeSlipProperties_Insert");
            param.AddParameter("@Id", valueObject.TemplateId);
            param.AddParameter("@Enabled", valueObject.Enabled ? "1" : "0");
            param.AddParameter("@DataFor", valueObject.DataFor);
            param.AddParameter("@X", valueObject.X);
            param.AddParameter("@Y", valueObject.Y);
            param.AddParameter("@Font", valueObject.font);
            param.AddParameter("@Height", valueObject.Height);
            return param;
        }

        /// <summary>
        /// Sends the same parameters as the insert builder; only the procedure name differs.
        /// </summary>
        public CommandParameter sp_PB_BarcodeSlipProperties_Update(BarcodeSlipProperties valueObject)
        {
            CommandParameter param = new CommandParameter("sp_PB_BarcodeSlipProperties_Update");
            param.AddParameter("@Id", valueObject.TemplateId);
            param.AddParameter("@Enabled", valueObject.Enabled ? "1" : "0");
            param.AddParameter("@DataFor", valueObject.DataFor);
            param.AddParameter("@X", valueObject.X);
            param.AddParameter("@Y", valueObject.Y);
            param.AddParameter("@Font", valueObject.font);
            param.AddParameter("@Height", valueObject.Height);
            return param;
        }

        /// <summary>
        /// Only the template Id is sent.
        /// </summary>
        public CommandParameter sp_PB_BarcodeSlips_Delete(BarcodeSlips valueObject)
        {
            try
            {
                CommandParameter param = new CommandParameter("sp_PB_BarcodeSLips_Delete");
                param.AddParameter("@Id", valueObject.Id);
                return param;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the select with no parameters and returns the whole DataSet with every table it
        /// contains.
        /// </summary>
        public DataSet FillData()
        {
            try
            {
                CommandParameter commandparameter = new CommandParameter("sp_PB_BarcodeSlips_Select");
                return base.GetProc(ref commandparameter);
            }
            catch
            {
                throw;
            }
        }
    }
}
