/*
 * Builds stored-procedure commands that read, insert and update the rental details of a receipt
 * line, and maps query results into Rental objects. The command from sp_Rental_Get is read back
 * through FillData(CommandParameter), which accepts only that procedure's command and uses the
 * first table of its DataSet. Inserts take the receipt key from a header command, while updates
 * take it from the rental's own fields, which FillData fills. Both keep the built command on
 * rental.CommandParameter. GetSaveParam chooses a command from RowState, and SetSaveParam resets
 * the state to Original.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Collections.Generic;
using System.Data;

namespace Retail.DataLayer
{
    public class DLRental : CDataLayerBase
    {
        #region Procedure Function

        /// <summary>
        /// Every argument, sno included, is passed as a string. The insert and update send SNO as
        /// an integer instead.
        /// </summary>
        public CommandParameter sp_Rental_Get(string storecode, string poscode, string hdate, string billtype, string hno, string sno)
        {
            try
            {
                CommandParameter parameter = new CommandParameter("sp_PB_Rental_Get");
                parameter.AddParameter("@Store_CODE", storecode);
                parameter.AddParameter("@POS_CODE", poscode);
                parameter.AddParameter("@HDATE", hdate);
                parameter.AddParameter("@BillType", billtype);
                parameter.AddParameter("@HNO", hno);
                parameter.AddParameter("@SNO", sno);
                // The language column depends on the logged-in employee's setting, so the same key
                // can return different text for different users.
                parameter.AddParameter("@LanguageField", LoginEmployee.Instance.UseLanguageField);
                return parameter;
            }
            catch { throw; }
        }

        /// <summary>
        /// param is required. There is no fallback to the rental's own key fields, so a null param
        /// fails at the first GetSqlParam call.
        /// </summary>
        public CommandParameter sp_Rental_Insert(CommandParameter param, Rental rental)
        {
            try
            {
                CommandParameter parameter = new CommandParameter("sp_PB_Rental_Insert");
                parameter.AddParameter(param.GetSqlParam("@Store_CODE"));
                parameter.AddParameter(param.GetSqlParam("@POS_CODE"));
                parameter.AddParameter(param.GetSqlParam("@HDATE"));
                parameter.AddParameter(param.GetSqlParam("@BillType"));
                parameter.AddParameter(param.GetSqlParam("@HNO"));
                parameter.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(rental.SNO));
                parameter.AddParameter("@Status", ConvertUtil.Instance.ToString(rental.Status));
                // RentalDate and ReturnDate are stored as text, then parsed with DateUtil and
                // reformatted in its Default format. Whatever text FillData read is normalized
                // this way before it is sent.
                parameter.AddParameter("@RentalDate", DateUtil.Instance.GetFormatString(DateUtil.Instance.ToDateTime(rental.RentalDate), DateUtil.DateTimeFormat.Default));
                parameter.AddParameter("@ReturnDate", DateUtil.Instance.GetFormatString(DateUtil.Instance.ToDateTime(rental.ReturnDate), DateUtil.DateTimeFormat.Default));
                parameter.AddParameter("@RentalType", ConvertUtil.Instance.ToString(rental.RentalType));
                // RentalBetween is a decimal on Rental (FillData uses ToDecimal) but is sent as an
                // integer.
                parameter.AddParameter("@RentalBetween", ConvertUtil.Instance.ToInt32(rental.RentalBetween));
                parameter.AddParameter("@Note", ConvertUtil.Instance.ToString(rental.Note));
                // Keeps a reference to the built command on the rental itself, as the update does
                // as well.
                rental.CommandParameter = parameter;
                return parameter;
            }
            catch { throw; }
        }

        /// <summary>
        /// Takes no header command, because an update only applies to a rental that already carries
        /// its full key, such as one loaded through FillData.
        /// </summary>
        public CommandParameter sp_Rental_Update(Rental rental)
        {
            try
            {
                CommandParameter parameter = new CommandParameter("sp_PB_Rental_Update");
                parameter.AddParameter("@Store_CODE", ConvertUtil.Instance.ToString(rental.Store_CODE));
                parameter.AddParameter("@POS_CODE", ConvertUtil.Instance.ToString(rental.POS_CODE));
                parameter.AddParameter("@HDATE", ConvertUtil.Instance.ToString(rental.HDATE));
                parameter.AddParameter("@BillType", ConvertUtil.Instance.ToString(rental.BillType));
                parameter.AddParameter("@HNO", ConvertUtil.Instance.ToString(rental.HNO));
                parameter.AddParameter("@SNO", ConvertUtil.Instance.ToInt32(rental.SNO));
                parameter.AddParameter("@Status", ConvertUtil.Instance.ToString(rental.Status));
                parameter.AddParameter("@RentalDate", DateUtil.Instance.GetFormatString(DateUtil.Instance.ToDateTime(rental.RentalDate), DateUtil.DateTimeFormat.Default));
                parameter.AddParameter("@ReturnDate", DateUtil.Instance.GetFormatString(DateUtil.Instance.ToDateTime(rental.ReturnDate), DateUtil.DateTimeFormat.Default));
                parameter.AddParameter("@RentalType", ConvertUtil.Instance.ToString(rental.RentalType));
                parameter.AddParameter("@RentalBetween", ConvertUtil.Instance.ToInt32(rental.RentalBetween));
                parameter.AddParameter("@Note", ConvertUtil.Instance.ToString(rental.Note));
                rental.CommandParameter = parameter;
                return parameter;
            }
            catch { throw; }
        }
        #endregion

        #region Getdata

        public Rental FillData(DataRow dr)
        {
            try
            {
                if (dr == null)
                    return null;
                Rental rental = new Rental
                {
                    Store_CODE = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
                    POS_CODE = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
                    HDATE = ConvertUtil.Instance.ToString(dr["HDATE"]),
                    BillType = ConvertUtil.Instance.ToString(dr["BillType"]),
                    HNO = ConvertUtil.Instance.ToString(dr["HNO"]),
                    SNO = ConvertUtil.Instance.ToInt32(dr["SNO"]),
                    Status = ConvertUtil.Instance.ToString(dr["Status"]),
                    RentalDate = ConvertUtil.Instance.ToString(dr["RentalDate"]),
                    ReturnDate = ConvertUtil.Instance.ToString(dr["ReturnDate"]),
                    RentalType = ConvertUtil.Instance.ToString(dr["RentalType"]),
                    RentalBetween = ConvertUtil.Instance.ToDecimal(dr["RentalBetween"]),
                    Note = ConvertUtil.Instance.ToString(dr["Note"])
                };
                // Loaded rentals start as Original, so GetSaveParam returns null for them until
                // their state changes.
                rental.RowState = E_RowState.Original;
                return rental;
            }
            catch { throw; }
        }

        /// <summary>
        /// Returns one Rental per row, in row order. An empty table gives an empty list.
        /// </summary>
        public List<Rental> FillData(DataTable dt)
        {
            try
            {
                List<Rental> list = new List<Rental>();
                foreach (DataRow dr in dt.Rows)
                    list.Add(FillData(dr));
                return list;
            }
            catch { throw; }
        }

        public List<Rental> FillData(CommandParameter commandparameter)
        {
            try
            {
                // Only the get command's result is mapped, and only Tables[0] is read. Any other
                // command text raises JalvaNiaException.
                if (commandparameter.CommandText == "sp_PB_Rental_Get")
                {
                    return FillData(commandparameter.DataSet.Tables[0]);
                }
                throw new JalvaNiaException("Procedure Name different");
            }
            catch { throw; }
        }
        #endregion

        #region Save Function

        /// <summary>
        /// Only Inserted and Modified produce a command. Original, Deleted and any other state
        /// return null, so the caller must check for null before using the result.
        /// </summary>
        public CommandParameter GetSaveParam(CommandParameter headerparam, Rental rental)
        {
            try
            {
                switch (rental.RowState)
                {
                    case E_RowState.Inserted:
                       return sp_Rental_Insert(headerparam, rental);
                    case E_RowState.Modified:
                        return sp_Rental_Update(rental);
                    default:
                        return null;
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Resets the state after saving so the same rental is not inserted or updated a second
        /// time.
        /// </summary>
        public void SetSaveParam(Rental rental)
        {
            try
            {
                rental.RowState = E_RowState.Original;
            }
            catch { throw; }
        }
        #endregion
    }
}
