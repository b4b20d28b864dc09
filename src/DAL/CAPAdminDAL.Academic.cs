/*
 * Database access for credit ranges, batch sections, regulations with their maximum marks, and
 * periods. Every call goes through DataAccess with parameters passed as name, value pairs. Write
 * methods return the Execute or Transaction result as a string. The two replace-style saves, for
 * regulation marks and for periods, run a delete followed by one insert per row inside a single
 * DataAccess.Transaction call.
 */
using System;
using System.Data;

namespace NsCAPDAL
{
    // Credits, batch sections, regulations and their maximum marks, periods.
    public partial class CAPAdminDAL
    {
        // Table 0 the course's semesters, table 1 its credit ranges.
        public DataSet GetCredits(int courseId)
        {
            // Both statements use the one @course parameter; the tables come back in statement
            // order.
            return DataAccess.GetDataSet("select SemesterId, SemesterName from tblSemesters where CourseId = @course order by SemesterId; "
                + "select FromSemester, ToSemester, NoOfCredits from tblCredits where CourseId = @course order by FromSemester, ToSemester", "@course", courseId);
        }

        // mode 'N' a new range, 'E' new credits for an existing range.
        public string InsertUpdateCredits(int courseId, int fromSemester, int toSemester, int noOfCredits, char mode)
        {
            // Any mode other than 'N' takes the update path. An update that matches no existing
            // range changes no rows.
            string sql = mode == 'N' ? "insert into tblCredits (CourseId, FromSemester, ToSemester, NoOfCredits) values (@course, @from, @to, @credits)"
                : "update tblCredits set NoOfCredits = @credits where CourseId = @course and FromSemester = @from and ToSemester = @to";
            // All four parameters go to both statements; the update uses course and range only to
            // find the row.
            return DataAccess.Execute(sql, "@course", courseId, "@from", fromSemester, "@to", toSemester, "@credits", noOfCredits);
        }

        public string DeleteCredits(int courseId, int fromSemester, int toSemester)
        {
            return DataAccess.Execute("delete from tblCredits where CourseId = @course and FromSemester = @from and ToSemester = @to",
                "@course", courseId, "@from", fromSemester, "@to", toSemester);
        }

        // null on a database error.
        public DataTable GetBranchSections(int courseId, int branchId, int batch)
        {
            // This method and GetRegulationMaxMarks turn database errors into null, so their
            // callers must check for null before reading rows.
            try
            {
                return DataAccess.GetTable("select SerialNo, NoOfSections from tblBranchSections where CourseId = @course and BranchId = @branch and Batch = @batch",
                    "@course", courseId, "@branch", branchId, "@batch", batch);
            }
            catch (Exception)
            {
                return null;
            }
        }

        // serialNo 0: a new row.
        public string SaveBranchSections(int serialNo, int courseId, int batch, int branchId, int noOfSections)
        {
            // The update sets only NoOfSections, so an existing row's course, branch and batch
            // cannot change.
            string sql = serialNo == 0 ? "insert into tblBranchSections (CourseId, BranchId, Batch, NoOfSections) values (@course, @branch, @batch, @no)"
                : "update tblBranchSections set NoOfSections = @no where SerialNo = @serial";
            // Every parameter is passed to both statements, including @serial for the insert,
            // which does not use it.
            return DataAccess.Execute(sql, "@serial", serialNo, "@course", courseId, "@branch", branchId, "@batch", batch, "@no", noOfSections);
        }

        public string DeleteBranchSections(int serialNo)
        {
            return DataAccess.Execute("delete from tblBranchSections where SerialNo = @serial", "@serial", serialNo);
        }

        public DataTable GetRegulations(int courseId)
        {
            // Regulation is both the value and the text of the list FillRegulations builds from
            // this table.
            return DataAccess.GetTable("select Regulation from tblRegulations where CourseId = @course order by Regulation", "@course", courseId);
        }

        // null on a database error.
        public DataTable GetRegulationMaxMarks(int courseId, string regulation)
        {
            try
            {
                // Returns one row per subject type stored for the course and regulation; no rows
                // when none are saved.
                return DataAccess.GetTable("select SubjectType, IntMarks, ExtMarks, ExternalPass, TotalPassMarks from tblRegulationMaxMarks "
                    + "where CourseId = @course and Regulation = @reg", "@course", courseId, "@reg", regulation);
            }
            catch (Exception)
            {
                return null;
            }
        }

        // The rows of dtMarks replace the course's marks for the regulation.
        public string SaveRegulationMaxMarks(int courseId, string regulation, DataTable dtMarks)
        {
            // dtMarks needs SubjectType, IntMarks, ExtMarks, ExternalPass and TotalPassMarks
            // columns. An empty table just clears the regulation's marks.
            return DataAccess.Transaction((con, tr) =>
            {
                // Deleting first makes the save a full replacement, so subject types missing from
                // dtMarks are dropped.
                DataAccess.Command(con, tr, "delete from tblRegulationMaxMarks where CourseId = @course and Regulation = @reg", "@course", courseId, "@reg", regulation).ExecuteNonQuery();
                foreach (DataRow dr in dtMarks.Rows)
                    DataAccess.Command(con, tr, "insert into tblRegulationMaxMarks (CourseId, Regulation, SubjectType, IntMarks, ExtMarks, ExternalPass, TotalPassMarks) "
                        + "values (@course, @reg, @type, @int, @ext, @extPass, @totalPass)", "@course", courseId, "@reg", regulation,
                        "@type", dr["SubjectType"].ToString(), "@int", dr["IntMarks"], "@ext", dr["ExtMarks"], "@extPass", dr["ExternalPass"], "@totalPass", dr["TotalPassMarks"]).ExecuteNonQuery();
            });
        }

        // yearIds "1,2": the periods in dtPeriods replace those of these years for the branch.
        public string InsertPeriods(int courseId, string yearIds, DataTable dtPeriods, int noOfPeriods, int branchId)
        {
            return DataAccess.Transaction((con, tr) =>
            {
                // find_in_set needs a comma list without spaces: '1,2' matches years 1 and 2, but
                // '1, 2' misses year 2.
                DataAccess.Command(con, tr, "delete from tblPeriods where CourseID = @course and BranchId = @branch and find_in_set(YearID, @years)",
                    "@course", courseId, "@branch", branchId, "@years", yearIds).ExecuteNonQuery();
                // Each row carries its own YearID, and every row gets the same noOfPeriods. Rows
                // for years outside yearIds are inserted without their old periods being removed
                // first.
                foreach (DataRow dr in dtPeriods.Rows)
                    DataAccess.Command(con, tr, "insert into tblPeriods (CourseID, YearID, BranchId, Period, StartTime, EndTime, NoOfPeriods) values (@course, @year, @branch, @period, @start, @end, @no)",
                        "@course", courseId, "@year", dr["YearID"], "@branch", branchId, "@period", dr["Period"], "@start", dr["StartTime"], "@end", dr["EndTime"], "@no", noOfPeriods).ExecuteNonQuery();
            });
        }

        public DataSet GetPeriodsByBranch(int yearId, int branchId)
        {
            // Periods come back ordered by Period within one year and branch.
            return DataAccess.GetDataSet("select PeriodID, Period, StartTime, EndTime, NoOfPeriods from tblPeriods where YearID = @year and BranchId = @branch order by Period",
                "@year", yearId, "@branch", branchId);
        }

        // yearIds "1|2|" or "1,2"; message names the years and branches that have periods already.
        public string CheckingBeforePeriodsUpdate(string yearIds, ref string message)
        {
            // Returns '' and adds any findings to message. On a database error it returns the
            // error text instead.
            try
            {
                // '|' becomes ',' so both forms work with find_in_set. For example, '1|2|' becomes
                // '1,2,', and the trailing empty item matches no year.
                DataTable dt = DataAccess.GetTable("select distinct y.YearName, b.Branch from tblPeriods p join tblYears y on y.YearId = p.YearID "
                    + "join tblBranches b on b.BranchId = p.BranchId where find_in_set(p.YearID, @years) order by y.YearId, b.Branch", "@years", yearIds.Replace('|', ','));
                foreach (DataRow dr in dt.Rows)
                    message += (message == "" ? "Periods are already set for " : ", ") + dr["YearName"] + " " + dr["Branch"];
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public string DeletePeriods(string sqlDelete)
        {
            // Runs the caller's SQL text as given, with no parameters.
            return DataAccess.Execute(sqlDelete);
        }

    }
}
