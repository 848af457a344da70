/*
 * Moves e-invoice records between POSH_EINVOICE objects and stored procedures. Each record is
 * keyed by Store_CODE, POS_CODE, HDATE, BillType and HNO plus a country code. The Param_* and sp_*
 * methods only build CommandParameters, while GetData, GetNotSynced, GetAndInsertIfNotExist and
 * SaveData also run them through the inherited GetProc or ExecProc and map the first result table
 * with FillData. Inserts declare @POS_Counter and @PreviousInvoiceData as output parameters, and
 * SaveData or SetSaveParam copy their values back onto the object and mark it Unchanged. Merge
 * attaches to each POSH header its record for country code "MRA", or an empty one.
 */
namespace Retail.DataLayer
{
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;

	using Retail.Object;
	using Util;
    using DataAccess;

    public class DLPOSH_EINVOICE : CDataLayerBase
    {
        public DLPOSH_EINVOICE()
        {

        }
        /// <summary>
        /// Sets the inherited AccessLayer to the given instance; the parameterless constructor
        /// leaves it untouched.
        /// </summary>
        public DLPOSH_EINVOICE(IAccessLayer accessLayer)
        {
            this.AccessLayer = accessLayer;
        }
        /// <summary>
        /// Passes the literal "%" as the country code, the same value that GetData() uses.
        /// </summary>
        public CommandParameter Param_Select()
		{
			try
			{
                return Param_Select("%");
			}
			catch
			{
				throw ;
			}
		}
        /// <summary>
        /// Builds the parameters for the GETALL procedure, which is filtered only by country code.
        /// </summary>
        public CommandParameter Param_Select(string COUNTRY_CODE)
        {
            try
            {
                var posdparam = new CommandParameter("sp_PB_POSH_EINVOICE_GETALL");
                posdparam.AddParameter("@COUNTRY_CODE", COUNTRY_CODE);

                return posdparam;
            }
            catch
            {
                throw;
            }
        }
        //Parameter Query
        public CommandParameter sp_POSH_EINVOICE_Get(
					string storecode,
                    string poscode,
                    string hdate,
                    string billtype,
                    string hno,
                    string COUNTRY_CODE)
		{
			try
			{
				// Looks up one record by the full five-part key plus the country code.
				var p = new CommandParameter("sp_PB_POSH_EINVOICE_GET");
				p.AddParameter("@Store_CODE", storecode);
                p.AddParameter("@POS_CODE", poscode);
                p.AddParameter("@HDATE", hdate);
                p.AddParameter("@BillType", billtype);
                p.AddParameter("@HNO", hno);
                p.AddParameter("@COUNTRY_CODE", COUNTRY_CODE);
                return p;
            }
            catch
            {
                throw ;
            }

        }
        public CommandParameter sp_POSH_EINVOICE_GetNotSynced(
                    string storecode,
                    string poscode,
                    string COUNTRY_CODE,
                    int count)
        {
            try
            {
                // The not-synced condition and whatever @Count limits are left to the procedure;
                // this method only passes the values through.
                var p = new CommandParameter("sp_PB_POSH_EINVOICE_GetNotSynced");
                p.AddParameter("@Store_CODE", storecode);
                p.AddParameter("@POS_CODE", poscode);
                p.AddParameter("@COUNTRY_CODE", COUNTRY_CODE);
                p.AddParameter("@Count", count);
                return p;
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// Convenience form that takes all key values from the object itself.
        /// </summary>
        public CommandParameter Param_Insert(object obj)
		{
			try
			{
                return Param_Insert(null, obj);
			}
			catch
			{
				throw ;
			}
		}
        /// <summary>
        /// When posdparam is supplied, the five key parameters are copied from that already-built
        /// command with GetSqlParam instead of being read from the object, so the record is keyed
        /// by whatever that command carries. All other fields always come from obj, which must be a
        /// POSH_EINVOICE or the cast throws InvalidCastException.
        /// </summary>
        public CommandParameter Param_Insert(CommandParameter posdparam, object obj)
        {
            try
            {
                var posh_einvoice = (POSH_EINVOICE)obj;
                var p = new CommandParameter("sp_PB_POSH_EINVOICE_Insert");

                if (posdparam == null)
                {
                    p.AddParameter("@Store_CODE", posh_einvoice.Store_CODE);
                    p.AddParameter("@POS_CODE", posh_einvoice.POS_CODE);
                    p.AddParameter("@HDATE", posh_einvoice.HDATE);
                    p.AddParameter("@BillType", posh_einvoice.BillType);
                    p.AddParameter("@HNO", posh_einvoice.HNO);
                }
                else
                {
                    p.AddParameter(posdparam.GetSqlParam("@Store_CODE"));
                    p.AddParameter(posdparam.GetSqlParam("@POS_CODE"));
                    p.AddParameter(posdparam.GetSqlParam("@HDATE"));
                    p.AddParameter(posdparam.GetSqlParam("@BillType"));
                    p.AddParameter(posdparam.GetSqlParam("@HNO"));
                }
                p.AddParameter("@COUNTRY_CODE", posh_einvoice.COUNTRY_CODE);
                // Declared as a BigInt output so the procedure can hand a counter back. The
                // object's current value, converted to Int64, is only the starting value; SaveData
                // and SetSaveParam read the result back after execution.
                p.AddParameter("@POS_Counter", ConvertUtil.Instance.ToInt64(posh_einvoice.POS_Counter), ParameterDirection.Output, SqlDbType.BigInt);
                p.AddParameter("@IRN", posh_einvoice.IRN);
                p.AddParameter("@QR", posh_einvoice.QR);
                p.AddParameter("@Status", posh_einvoice.Status);
                p.AddParameter("@ReportStatus", posh_einvoice.ReportStatus);
                p.AddParameter("@StatusChangedAt", posh_einvoice.StatusChangedAt);
                p.AddParameter("@Errors", posh_einvoice.Errors);
                // An output of up to 300 characters; after an insert, its returned value replaces
                // PreviousInvoiceData on the object.
                p.AddParameter("@PreviousInvoiceData", posh_einvoice.PreviousInvoiceData, ParameterDirection.Output, SqlDbType.NVarChar, 300);

                // Kept on the object so SetSaveParam can later read the output values from this
                // exact command.
                posh_einvoice.CommandParameter = p;
                return p;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the same parameter set as Param_Insert, always taking the key from the object, for
        /// a procedure that returns a row; GetAndInsertIfNotExist maps that row.
        /// </summary>
        public CommandParameter sp_GetAndInsertIfNotExist(POSH_EINVOICE pOSH_MRA)
        {
            try
            {
                var p = new CommandParameter("sp_PB_POSH_EINVOICE_GetAndInsertIfNotExist");

                p.AddParameter("@Store_CODE", pOSH_MRA.Store_CODE);
                p.AddParameter("@POS_CODE", pOSH_MRA.POS_CODE);
                p.AddParameter("@HDATE", pOSH_MRA.HDATE);
                p.AddParameter("@BillType", pOSH_MRA.BillType);
                p.AddParameter("@HNO", pOSH_MRA.HNO);
                p.AddParameter("@COUNTRY_CODE", pOSH_MRA.COUNTRY_CODE);
                p.AddParameter("@POS_Counter", ConvertUtil.Instance.ToInt64(pOSH_MRA.POS_Counter), ParameterDirection.Output, SqlDbType.BigInt);
                p.AddParameter("@IRN", pOSH_MRA.IRN);
                p.AddParameter("@QR", pOSH_MRA.QR);
                p.AddParameter("@Status", pOSH_MRA.Status);
                p.AddParameter("@ReportStatus", pOSH_MRA.ReportStatus);
                p.AddParameter("@StatusChangedAt", pOSH_MRA.StatusChangedAt);
                p.AddParameter("@Errors", pOSH_MRA.Errors);
                p.AddParameter("@PreviousInvoiceData", pOSH_MRA.PreviousInvoiceData, ParameterDirection.Output, SqlDbType.NVarChar, 300);

                pOSH_MRA.CommandParameter = p;
                return p;
            }
            catch
            {
                throw;
            }
        }

		/// <summary>
		/// Sends the same fields as an insert except PreviousInvoiceData, and passes POS_Counter as
		/// a plain input instead of reading it back.
		/// </summary>
		public CommandParameter Param_Update(object obj)
		{
			try
			{
				var posh_einvoice = (POSH_EINVOICE)obj;
				var p = new CommandParameter("sp_PB_POSH_EINVOICE_Update");

				p.AddParameter("@Store_CODE", posh_einvoice.Store_CODE);
                p.AddParameter("@POS_CODE", posh_einvoice.POS_CODE);
                p.AddParameter("@HDATE", posh_einvoice.HDATE);
                p.AddParameter("@BillType", posh_einvoice.BillType);
                p.AddParameter("@HNO", posh_einvoice.HNO);
                p.AddParameter("@COUNTRY_CODE", posh_einvoice.COUNTRY_CODE);
                p.AddParameter("@POS_Counter", posh_einvoice.POS_Counter);
                p.AddParameter("@IRN", posh_einvoice.IRN);
                p.AddParameter("@QR", posh_einvoice.QR);
                p.AddParameter("@Status", posh_einvoice.Status);
                p.AddParameter("@ReportStatus", posh_einvoice.ReportStatus);
                p.AddParameter("@StatusChangedAt", posh_einvoice.StatusChangedAt);
                p.AddParameter("@Errors", posh_einvoice.Errors);

                posh_einvoice.CommandParameter=p;
				return p;

			}
			catch
			{
				throw ;
			}
		}

		/// <summary>
		/// Returns the list from GetData("%"), typed as object.
		/// </summary>
		public object GetData()
		{
			try
			{
                return GetData("%");
			}
			catch
			{
				throw ;
			}
		}
        /// <summary>
        /// Runs the not-synced query at once and maps its first table; an empty table gives an
        /// empty list.
        /// </summary>
        public List<POSH_EINVOICE> GetNotSynced(string storecode, string poscode, string COUNTRY_CODE, int count)
        {
            try
            {
                var posdparams = new List<CommandParameter>();
                posdparams.Add(sp_POSH_EINVOICE_GetNotSynced(storecode, poscode, COUNTRY_CODE, count));
                DataSet ds = GetProc(ref posdparams);
                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The result is a List&lt;POSH_EINVOICE&gt; returned as object, so callers must cast it.
        /// </summary>
        public object GetData(string  country_code)
        {
            try
            {
                var posdparams = new List<CommandParameter>();
                posdparams.Add(Param_Select(country_code));
                DataSet ds = GetProc(ref posdparams);
                return FillData(ds.Tables[0]);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Executes the get-or-insert procedure and maps only the first row of its first table; if
        /// no row comes back, Rows[0] throws IndexOutOfRangeException.
        /// </summary>
        public POSH_EINVOICE GetAndInsertIfNotExist(POSH_EINVOICE pOSH_MRA)
        {
            try
            {
                var posdparams = new List<CommandParameter>();
                posdparams.Add(sp_GetAndInsertIfNotExist(pOSH_MRA));
                DataSet ds = GetProc(ref posdparams);
                return FillData(ds.Tables[0].Rows[0]);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Chooses the command by RowState. An Insert builds insert parameters from the object's
        /// own key, and an Update builds update parameters. After ExecProc, an insert copies its
        /// output values back, and the object is then marked Unchanged.
        /// </summary>
        public object SaveData(object obj)
		{
			try
			{
				var posh = (POSH_EINVOICE)obj;
				var posdparams = new List<CommandParameter>();
				switch(posh.RowState)
				{
					case E_RowState.Insert:
						var posdparam = Param_Insert(posh);
						posdparams.Add(posdparam);
						break;
					case E_RowState.Update:
						posdparams.Add(Param_Update(posh));
						break;
					case E_RowState.Deleted:
						posdparams.Add(Param_Update(posh));
						break;
				}
				ExecProc(ref posdparams);

                // RowState is checked here, before it is reset to Unchanged below, because only
                // the insert command declares these output parameters.
                if (posh.RowState == E_RowState.Insert)
                {
                    posh.POS_Counter = posdparams[0].GetParameterValue("@POS_Counter");
                    posh.PreviousInvoiceData = posdparams[0].GetParameterValue("@PreviousInvoiceData");
                }

				posh.RowState = E_RowState.Unchanged;
				return posh;

			}
			catch
			{
				throw ;
			}
		}
		/// <summary>
		/// Every column except PreviousInvoiceData is read through the row indexer, and all values,
		/// including POS_Counter, come back as strings. The result is marked Unchanged.
		/// </summary>
		public POSH_EINVOICE FillData(DataRow dr)
		{
			try
			{
				var einvoice = new POSH_EINVOICE()
				{
					Store_CODE          = ConvertUtil.Instance.ToString(dr["Store_CODE"]),
					POS_CODE            = ConvertUtil.Instance.ToString(dr["POS_CODE"]),
					HDATE               = ConvertUtil.Instance.ToString(dr["HDATE"]),
					BillType            = ConvertUtil.Instance.ToString(dr["BillType"]),
                    HNO                 = ConvertUtil.Instance.ToString(dr["HNO"]),
                    COUNTRY_CODE        = ConvertUtil.Instance.ToString(dr["COUNTRY_CODE"]),
                    POS_Counter         = ConvertUtil.Instance.ToString(dr["POS_Counter"]),
                    IRN                 = ConvertUtil.Instance.ToString(dr["IRN"]),
                    QR                  = ConvertUtil.Instance.ToString(dr["QR"]),
                    Status              = ConvertUtil.Instance.ToString(dr["Status"]),
                    ReportStatus        = ConvertUtil.Instance.ToString(dr["ReportStatus"]),
                    StatusChangedAt     = ConvertUtil.Instance.ToString(dr["StatusChangedAt"]),
                    Errors              = ConvertUtil.Instance.ToString(dr["Errors"]),
                    Reg_Date            = ConvertUtil.Instance.ToString(dr["Reg_Date"]),
                    PreviousInvoiceData = ConvertUtil.Instance.DataRowFieldValue(dr, "PreviousInvoiceData")
                };

				einvoice.RowState = E_RowState.Unchanged;
				return einvoice;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Produces one object per row in table order; an empty table gives an empty list.
		/// </summary>
		public List<POSH_EINVOICE> FillData(DataTable dt)
		{
			try
			{
				List<POSH_EINVOICE> lst = new List<POSH_EINVOICE>();

				foreach (DataRow item in dt.Rows)
				{
					POSH_EINVOICE pOSH = FillData(item);
					lst.Add(pOSH);
				}
				return lst;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Completes an object whose insert command was executed elsewhere. An object that is null
		/// or has a blank COUNTRY_CODE is left as it is, including its RowState.
		/// </summary>
		public void SetSaveParam(POSH_EINVOICE pOSH_EINVOICE)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(pOSH_EINVOICE?.COUNTRY_CODE))
                {
                    return;
                }

                if (pOSH_EINVOICE.RowState == E_RowState.Insert)
                {
                    // Reads values back from the CommandParameter that Param_Insert or
                    // sp_GetAndInsertIfNotExist attached, so one of them must have set
                    // CommandParameter and that command must already have run.
                    pOSH_EINVOICE.HNO = ((CommandParameter)pOSH_EINVOICE.CommandParameter).GetParameterValue("@HNO");
                    pOSH_EINVOICE.POS_Counter = ((CommandParameter)pOSH_EINVOICE.CommandParameter).GetParameterValue("@POS_Counter");
                    pOSH_EINVOICE.PreviousInvoiceData = ((CommandParameter)pOSH_EINVOICE.CommandParameter).GetParameterValue("@PreviousInvoiceData");
                }
                // Objects in any state other than Insert are only marked Unchanged.
                pOSH_EINVOICE.RowState = E_RowState.Unchanged;
            }
            catch
            {
                throw;
            }

		}

		/// <summary>
		/// Gives every POSH header a POSH_EINVOICE: the first record whose five key fields match
		/// and whose COUNTRY_CODE is "MRA", or a new empty object when none matches, so
		/// POSH_EINVOICE is never null afterwards. Records with another country code are skipped
		/// even when their keys match.
		/// </summary>
		public void Merge(List<POSH> pOSHList, List<POSH_EINVOICE> pOSH_EINVOICEs)
        {
            try
            {
                string countryCode = "MRA";
                pOSHList.ForEach(pOSH =>
                {
                    pOSH.POSH_EINVOICE = pOSH_EINVOICEs.FirstOrDefault(e => e.Store_CODE == pOSH.Store_CODE
                                            && e.POS_CODE == pOSH.POS_CODE
                                            && e.HDATE == pOSH.HDATE
                                            && e.BillType == pOSH.BillType
                                            && e.HNO == pOSH.HNO
                                            && e.COUNTRY_CODE == countryCode)
                                            ?? new POSH_EINVOICE();
                });
            }
            catch
            {
                throw;
            }

        }
    }
}
