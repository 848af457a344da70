/*
 * Brings a database schema up to date from SQL scripts embedded in this assembly as resources
 * whose names end in ".sql". CheckSchemaVersion lists and sorts those names and picks a start
 * script by comparing the version in each name with the database's version. It then runs each
 * later script in order: the script is split into batches at GO lines, every batch is wrapped in a
 * sp_PB_DBSchema_EXEC command, and a sp_PB_DBSchema_Insert history command is appended before the
 * list goes to the POS or back-office access layer. GetLastSchema and VersionCompare read the
 * newest embedded version. The Param_ methods only build commands and do not execute them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;
using System.Data;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    public class DBSchemaChange
    {
        #region 멤버 변수

        /// <summary>
        /// Resource names of the embedded .sql scripts, sorted. CheckSchemaVersion and
        /// GetLastSchema both replace it with a fresh list on every call, so it holds the result of
        /// whichever of them ran last.
        /// </summary>
        List<string> m_SchemaObjectList;
        /// <summary>
        /// Set to false at the start of CheckSchemaVersion and to true after each script is sent to
        /// the database. Its final value is that method's result.
        /// </summary>
        bool m_IsChange;

        #endregion

        #region 생성자, 소멸자

        private static DBSchemaChange m_DBSchemaChange;
        
        private DBSchemaChange()
        {
            m_SchemaObjectList = new List<string>();
        }

        /// <summary>
        /// The instance is created on the first read and reused afterwards. Because the constructor
        /// is private, this property is the only way to get an instance.
        /// </summary>
        public static DBSchemaChange Instance
        {
            get
            {
                if (m_DBSchemaChange == null)
                {
                    m_DBSchemaChange = new DBSchemaChange();
                }

                return m_DBSchemaChange;
            }
        }
        
        #endregion

        #region 메서드

        /// <summary>
        /// 내장된 sql 파일의 정보를 조회해서 스키마 버전을 체크한다.
        /// </summary>
        /// <returns></returns>
        public bool CheckSchemaVersion(string type,string schemaversion)
        {
            try
            {
                string LastVersion = string.Empty;
                m_IsChange = false;

                if (string.IsNullOrEmpty(schemaversion))
                {
                    schemaversion = "1.0.0.0";
                }


                // Only manifest resources whose names end in ".sql" are collected. Anything else
                // embedded in the assembly is ignored.
                m_SchemaObjectList = new List<string>();
                Assembly currentAssembly = Assembly.GetExecutingAssembly();
                Array.ForEach(
                    currentAssembly.GetManifestResourceNames(),
                    (resourceName) => {
                        if (resourceName.EndsWith(".sql"))
                        {
                            m_SchemaObjectList.Add(resourceName);
                        }
                    }
                );

                // The default string sort orders the scripts. With a shared prefix and the
                // five-digit zero-padded number after '[', the names fall into numeric order, e.g.
                // "...[00002]..." comes before "...[00010]...".
                m_SchemaObjectList.Sort();
                string StartNo = "";
                bool runStart = false;

                //////////////////////////////////////////
                // [시작파일 검색]
                //////////////////////////////////////////
                if (m_SchemaObjectList.Count < 1)
                {
                    // With no embedded scripts there is nothing to apply, so the method reports no
                    // change.
                    return false;
                }
                else
                {
                    // Scans in sorted order and stops at the first script that sets StartNo, so
                    // later scripts are not compared.
                    for (int i = 0; i < m_SchemaObjectList.Count; i++)
                    {
                        //파일명으로부터 버전을 추출합니다.
                        string fileversion = m_SchemaObjectList[i].Substring(m_SchemaObjectList[i].IndexOf(']') + 1,
                                                        m_SchemaObjectList[i].IndexOf(".sql") - m_SchemaObjectList[i].IndexOf(']') - 1);

                        switch (FileUtil.Instance.VersionCompare(fileversion, schemaversion))
                        {
                            // Results 1, 3 and -1 leave StartNo empty, so the loop moves on to the
                            // next script.
                            case 1: // sql파일버전이 DB버전보다 작을경우 - 패스
                            case 3:
                                break;
                            case 0: // 버전이 같을경우
                                // A script whose version equals the database's becomes the start
                                // file. It is not rerun, because runStart stays false and only
                                // higher-numbered scripts pass the filter below.
                                StartNo = m_SchemaObjectList[i];
                                break;
                            case 2: // sql파일버전이 DB버전보다 높을경우
                            case 4:
                                // When i is above 0, the script just before this one becomes the
                                // start, so this script is the first to run; a hit at i = 3 starts
                                // from index 2 and runs index 3 onward. When i is 0 there is no
                                // earlier script: prev becomes 1, the first script itself is the
                                // start, and runStart makes the filter include it.
                                int prev = i < 1 ? 1 : i;
                                StartNo = m_SchemaObjectList[prev - 1];
                                runStart = i < 1;
                                break;
                            case -1:
                                break;
                        }

                        if (StartNo != "")
                        {
                            break;
                        }
                    }
                }


                // Reached when no script matched any start case, for example when every script
                // returned 1 or 3. Nothing is run.
                if (StartNo == "")
                {
                    return false;
                }

                //////////////////////////////////////////
                // [변경내역 적용]
                //////////////////////////////////////////
                try
                {
                    // Passed to Encoding.GetEncoding as a code page number, so each script's bytes
                    // are decoded with that code page.
                    int no = 51949; // 한국식 번호 코드
                    // Runs the files whose five characters after '[' form a number greater
                    // than the start file's, plus the start file when it is itself newer than
                    // the database. For example, "[00012]" gives 12. Those characters
                    // must parse as Int16, or Convert throws. A start file that the database
                    // already has is not rerun.
                    m_SchemaObjectList.FindAll(
                        (s) =>
                        {
                            // 파일명을 이용하여 비교
                            return (runStart && s == StartNo) || Convert.ToInt16(s.Substring(s.IndexOf("[") + 1, 5)) > //FILE.VERSION
                                Convert.ToInt16(StartNo.Substring(StartNo.IndexOf("[") + 1, 5)); //FROM.VERSION
                        })
                        .ForEach(
                        (skimaobject) =>
                        {
                            //DB Query
                            List<CommandParameter> listQuery = new List<CommandParameter>();
                            CommandParameter oCommandParameter = null;

                            // 업데이트 항목
                            LastVersion = skimaobject;

                            // Each script is read from the manifest resource with the same name.
                            Stream stream = currentAssembly.GetManifestResourceStream(skimaobject);
                            using (StreamReader sr = new StreamReader(stream, Encoding.GetEncoding(no)))
                            {
                                string line = string.Empty;
                                string singleline = string.Empty;
                                while (!sr.EndOfStream)
                                {
                                    line = sr.ReadLine();

                                    // A line that is only GO, in any letter case and with any
                                    // surrounding spaces, ends the current batch. GO itself is
                                    // never sent, and empty batches between consecutive GO lines
                                    // are skipped.
                                    if (line.Trim().ToUpper() == "GO")
                                    {
                                        if (singleline.Trim() != string.Empty)
                                        {
                                            oCommandParameter = Param_EXEC(singleline.Trim());
                                            listQuery.Add(oCommandParameter);
                                            singleline = String.Empty;
                                        }
                                    }
                                    else
                                    {
                                        // Other lines are appended with a line break, so the batch
                                        // keeps its original line structure.
                                        singleline += line + Environment.NewLine;
                                    }
                                }

                                // Text after the last GO, or a whole script with no GO at all,
                                // becomes a final batch.
                                if (singleline.Trim().Length > 0)
                                {
                                    oCommandParameter = Param_EXEC(singleline);
                                    listQuery.Add(oCommandParameter);
                                }
                                sr.Close();

                            }
                            stream.Close();

                            // History 추가
                            oCommandParameter =
                                Param_Insert(UpdateVersion(LastVersion),
                                string.Empty
                                );
                            // The history insert is added after the script's batches, so it is the
                            // last command in the same ExecProc call. Its version is cut from the
                            // file name and its memo is empty.
                            listQuery.Add(oCommandParameter);
                            
                            // 항목 마다 DB 업데이트
                            if (type == "P")
                            {
                                // Type "P" sends the list through the POS access layer. Any other
                                // value, including null, goes to the back-office layer.
                                VarDataLayer.AccessPOS.ExecProc(ref listQuery);
                            }
                            else
                            {
                                VarDataLayer.AccessBackoffice.ExecProc(ref listQuery);
                            }


                            // Set only after ExecProc returns. An exception from ExecProc leaves
                            // the flag unchanged, stops the ForEach so later scripts are not
                            // attempted, and propagates out of CheckSchemaVersion.
                            m_IsChange = true;
                        });


                }
                catch
                {
                    throw;
                }

                // True when at least one script was sent.
                return m_IsChange;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 실행되는 스키마의 마지막 버전을 얻어낸다.
        /// </summary>
        /// <returns></returns>
        public string GetLastSchema()
        {
            try
            {
                string Version = string.Empty;
                m_SchemaObjectList = new List<string>();
                Assembly currentAssembly = Assembly.GetExecutingAssembly();
                Array.ForEach(
                    currentAssembly.GetManifestResourceNames(),
                    (resourceName) =>
                    {
                        if (resourceName.EndsWith(".sql"))
                        {
                            m_SchemaObjectList.Add(resourceName);
                        }
                    }
                );

                m_SchemaObjectList.Sort();
                // The last name after sorting is taken as the newest script. With no .sql
                // resources, Count - 1 is -1 and the indexer throws ArgumentOutOfRangeException.
                Version = m_SchemaObjectList[m_SchemaObjectList.Count - 1];

                // Returns the text between ']' and ".sql", the same cut that CheckSchemaVersion
                // uses.
                return Version.Substring(Version.IndexOf(']') + 1, Version.IndexOf(".sql") - Version.IndexOf(']') - 1); ;

            }
            catch
            {
                throw;
            }
        }


        #region 데이터 추출

        private string UpdateMemo(string query)
        {
            try
            {
                return query.Substring(query.IndexOf("/*--") + 2, query.IndexOf("--*/") - query.IndexOf("/*--") + 2);
            }
            catch
            {
                throw;
            }
        }
        private string UpdateVersion(string schemaobject)
        {
            try
            {
                return schemaobject.Substring(schemaobject.IndexOf(']') + 1, schemaobject.IndexOf(".sql") - schemaobject.IndexOf(']') - 1);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #endregion





        #region Method

        /// <summary>
        /// 조회를 위한 Command Parameter 를 생성한다.
        /// </summary>
        /// <returns></returns>
        public CommandParameter Param_EXEC(string query)
        {
            try
            {
                // Wraps one GO-separated batch. The whole batch text goes into the single
                // @allQuery parameter.
                CommandParameter oCommandParameter = new CommandParameter("sp_PB_DBSchema_EXEC");

                oCommandParameter.AddParameter("@allQuery", query);

                return oCommandParameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Insert를 위한 Command Parameter를 생성한다.
        /// </summary>
        /// <param name="version"></param>
        /// <param name="memo"></param>
        /// <returns></returns>
        public CommandParameter Param_Insert(string version, string memo)
        {
            try
            {

                CommandParameter oCommandParameter = new CommandParameter("sp_PB_DBSchema_Insert");
                oCommandParameter.AddParameter("@SchemaVersion", version);
                oCommandParameter.AddParameter("@Memo", memo);
                // The registering employee is whatever LoginEmployee.Instance holds when the
                // command is built.
                oCommandParameter.AddParameter("@Reg_Employee", LoginEmployee.Instance.Employee_CODE);

                return oCommandParameter;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// DB와 실행 프로그램의 버전 비교
        /// </summary>
        /// <param name="dbschemaversion"></param>
        /// <returns></returns>
        public int VersionCompare(String dbschemaversion)
        {
            try
            {
                // Compares the newest embedded script version with the given database version.
                // Exceptions from GetLastSchema, such as the one thrown when there are no scripts,
                // pass through.
                return FileUtil.Instance.VersionCompare(GetLastSchema(), dbschemaversion, true);
            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// DATABASE BACKUP SP를 실행한다.
        /// </summary>
        /// <param name="dbname"></param>
        /// <param name="backuppath"></param>
        /// <returns></returns>
        public CommandParameter Param_Database_BACKUP(string dbname, string backuppath)
        {
            try
            {
                CommandParameter oCommandParameter = new CommandParameter("sp_PB_Database_BackUp");

                oCommandParameter.AddParameter("@DBName", dbname);
                // @BackupPath is InputOutput, NVarChar of up to 512 characters, so the procedure
                // can write a value back for the caller to read after execution.
                oCommandParameter.AddParameter("@BackupPath", backuppath, System.Data.ParameterDirection.InputOutput, System.Data.SqlDbType.NVarChar, 512);
                return oCommandParameter;
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
