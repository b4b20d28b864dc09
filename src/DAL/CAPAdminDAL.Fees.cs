/*
 * Reads and writes fee types per course, batch, year, seat type and admission type, their due
 * dates, and their day-based fines, then copies fee types onto students' fee rows. Due dates are
 * looked up by revenue head: tblFeeDueDates.FeeTypeId is joined to f.RevenueId. The multi-row
 * writes run every command on the connection and transaction that DataAccess.Transaction hands in.
 * AdmissionName is shared SQL text that turns an admission code into a label.
 */
using System;
using System.Data;

namespace NsCAPDAL
{
    // Fee master, fee due dates, fee fines and the fees applied to students.
    public partial class CAPAdminDAL
    {
        /// <summary>
        /// {0} takes the column, so "f.AdmissionType" gives case f.AdmissionType when 'D' ... end.
        /// Any code other than D or L reads as 'All'.
        /// </summary>
        const string AdmissionName = "case {0} when 'D' then 'Direct' when 'L' then 'Lateral' else 'All' end";

        public DataTable getFeeTypesByBatch(int courseId, int batch, int yearId, int seatTypeId, char admissionType)
        {
            // Rows with YearId 0 apply to every year, so yearId 2 returns the year 0 and year 2
            // rows. seatTypeId 0 lifts the seat filter; any other value returns seat 0 rows plus
            // that seat's rows. admissionType 'A' likewise lifts the admission filter.
            return DataAccess.GetTable("select f.FeeTypeId, f.RevenueId revenueid, h.RevenueName, f.Amount, f.FinePerDay, f.PaybleBy, f.RAmount, "
                + "ifnull(s.SeatType, '') seattype, " + string.Format(AdmissionName, "f.AdmissionType") + " admissiontype from tblFeeTypes f "
                + "join tblRevenueHeads h on h.RevenueId = f.RevenueId left join tblSeatTypes s on s.SeatTypeID = f.SeatTypeId "
                + "where f.CourseId = @course and f.Batch = @batch and f.YearId in (0, @year) and (@seat = 0 or f.SeatTypeId in (0, @seat)) "
                + "and (@admn = 'A' or f.AdmissionType in ('A', @admn)) order by h.RevenueName",
                "@course", courseId, "@batch", batch, "@year", yearId, "@seat", seatTypeId, "@admn", admissionType.ToString());
        }

        // mode 'I' inserts, 'U' updates feeTypeId.
        public string InsertUpdateFeeTypes(char mode, int feeTypeId, int courseId, int amount, short finePerDay, int yearId, int seatTypeId,
            char paybleBy, int revenueId, char admissionType, int batch, int rAmount)
        {
            string sql = mode == 'I'
                ? "insert into tblFeeTypes (CourseId, Batch, YearId, SeatTypeId, RevenueId, AdmissionType, Amount, FinePerDay, PaybleBy, RAmount) "
                  + "values (@course, @batch, @year, @seat, @rev, @admn, @amount, @fine, @payble, @ramount)"
                : "update tblFeeTypes set CourseId = @course, Batch = @batch, YearId = @year, SeatTypeId = @seat, RevenueId = @rev, AdmissionType = @admn, "
                  + "Amount = @amount, FinePerDay = @fine, PaybleBy = @payble, RAmount = @ramount where FeeTypeId = @id";
            // Any mode other than 'I' updates, and only the update text uses @id. Char arguments
            // are sent as one-character strings.
            return DataAccess.Execute(sql, "@id", feeTypeId, "@course", courseId, "@batch", batch, "@year", yearId, "@seat", seatTypeId,
                "@rev", revenueId, "@admn", admissionType.ToString(), "@amount", amount, "@fine", finePerDay, "@payble", paybleBy.ToString(), "@ramount", rAmount);
        }

        public string DeleteFeeType(int feeTypeId)
        {
            return DataAccess.Execute("delete from tblFeeTypes where FeeTypeId = @id", "@id", feeTypeId);
        }

        public DataTable getCourseYears(int courseId)
        {
            return GetYearsByCourseId(courseId);
        }

        // Table 0 the course's years; 1 for each year and fee type (revenue head) its due date ("Not Set", SemesterFeeId 0
        // when none); 2 the course's fee types (YearId 0: every year). isExists: some due date is set.
        public DataSet GetFeeDueDates(int courseId, ref bool isExists)
        {
            // Table 1 pairs each year with the fee types that apply to it and finds the due date
            // by revenue head. distinct folds fee types that share a head, so two seat-type rows
            // of one head in year 1 give one line. Table 2 joins admission labels into text such
            // as "Direct, Lateral" and takes the lowest ParentId. A fourth statement counts the
            // course's due dates.
            DataSet ds = DataAccess.GetDataSet("select YearId, YearName from tblYears where CourseId = @course order by YearId; "
                + "select distinct y.YearId, f.RevenueId FeeTypeId, ifnull(d.SemesterFeeId, 0) SemesterFeeId, ifnull(date_format(d.DueDate, '%d/%m/%Y'), 'Not Set') DueDate "
                + "from tblYears y join tblFeeTypes f on f.CourseId = y.CourseId and f.YearId in (0, y.YearId) "
                + "left join tblFeeDueDates d on d.CourseId = y.CourseId and d.YearId = y.YearId and d.FeeTypeId = f.RevenueId where y.CourseId = @course; "
                + "select f.YearId, f.RevenueId FeeTypeId, h.RevenueName FeeName, group_concat(distinct " + string.Format(AdmissionName, "f.AdmissionType")
                + " separator ', ') AdmissionType, min(f.ParentId) ParentId from tblFeeTypes f join tblRevenueHeads h on h.RevenueId = f.RevenueId "
                + "where f.CourseId = @course group by f.YearId, f.RevenueId, h.RevenueName order by h.RevenueName; "
                + "select count(*) from tblFeeDueDates where CourseId = @course", "@course", courseId);
            // count(*) yields exactly one row, so Rows[0][0] always exists; isExists is set only
            // after the query returns.
            isExists = Convert.ToInt32(ds.Tables[3].Rows[0][0]) > 0;
            return ds;
        }

        // semFeeId 0: a new due date; dueDate yyyy-MM-dd.
        public string InsertUpdateFeeDueDate(int semFeeId, int courseId, int yearId, int feeId, string dueDate)
        {
            // The update changes only DueDate for that SemesterFeeId, and ignores the course, year
            // and fee arguments.
            return DataAccess.Execute(semFeeId == 0
                ? "insert into tblFeeDueDates (CourseId, YearId, FeeTypeId, DueDate) values (@course, @year, @fee, @due)"
                : "update tblFeeDueDates set DueDate = @due where SemesterFeeId = @id",
                "@id", semFeeId, "@course", courseId, "@year", yearId, "@fee", feeId, "@due", dueDate);
        }

        // Table 0 the revenue heads, table 1 their fines.
        public DataSet GetFeeTypesAndFines()
        {
            // Fines come sorted by fee type and then DueDays, so each fee type's tiers run from
            // the fewest days upward.
            return DataAccess.GetDataSet("select RevenueId revenueid, RevenueName revenuename from tblRevenueHeads order by RevenueName; "
                + "select FeeTypeId feetypeid, DueDays, FineAmount from tblFeeFines order by FeeTypeId, DueDays");
        }

        public DataTable GetFeeFines(int feeTypeId)
        {
            return DataAccess.GetTable("select FeeTypeId, DueDays, FineAmount from tblFeeFines where FeeTypeId = @id order by DueDays", "@id", feeTypeId);
        }

        // The fines of the fee types in feeIds ("1,2,0") become the rows of dtFines (FeeTypeId, DueDays, FineAmount).
        public string InsertUpdateFeeFines(DataTable dtFines, string feeIds)
        {
            // The fines of every id in feeIds are deleted before dtFines is inserted, all in one
            // transaction. A listed id with no rows in dtFines ends with no fines. A row whose
            // FeeTypeId is not listed is added alongside that fee type's existing fines.
            return DataAccess.Transaction((con, tr) =>
            {
                DataAccess.Command(con, tr, "delete from tblFeeFines where find_in_set(FeeTypeId, @ids)", "@ids", feeIds).ExecuteNonQuery();
                foreach (DataRow dr in dtFines.Rows)
                    DataAccess.Command(con, tr, "insert into tblFeeFines (FeeTypeId, DueDays, FineAmount) values (@fee, @days, @fine)",
                        "@fee", dr["FeeTypeId"], "@days", dr["DueDays"], "@fine", dr["FineAmount"]).ExecuteNonQuery();
            });
        }

        public string DeleteFeeFine(int feeTypeId)
        {
            return DataAccess.Execute("delete from tblFeeFines where FeeTypeId = @id", "@id", feeTypeId);
        }

        // The batch's fee types for the year with their due dates (dd/MM/yyyy, "-" when none); null on a database error.
        public DataTable GetFeeDueDates(int courseId, int batch, int yearId)
        {
            try
            {
                // The due date is matched on the requested year, not on the fee type's own YearId,
                // so a year-0 fee shows that year's date.
                return DataAccess.GetTable("select f.FeeTypeId, f.ParentId, h.RevenueName, ifnull(s.SeatType, '') SeatType, f.AdmissionType, "
                    + "ifnull(date_format(d.DueDate, '%d/%m/%Y'), '-') DueDate from tblFeeTypes f join tblRevenueHeads h on h.RevenueId = f.RevenueId "
                    + "left join tblSeatTypes s on s.SeatTypeID = f.SeatTypeId "
                    + "left join tblFeeDueDates d on d.CourseId = f.CourseId and d.YearId = @year and d.FeeTypeId = f.RevenueId "
                    + "where f.CourseId = @course and f.Batch = @batch and f.YearId in (0, @year) order by h.RevenueName",
                    "@course", courseId, "@batch", batch, "@year", yearId);
            }
            catch (Exception)
            {
                // Any exception, database or not, comes back as null, so callers must test for
                // null.
                return null;
            }
        }

        // Each fee type of dtFees (CourseID, YearID, FeeTypeID, DueDate) becomes the fee of the year for every student of the batch
        // it applies to (seat type; admission type: D direct, L lateral, A all).
        public string ApplyStudentsFees(int courseId, int yearId, int batch, DataTable dtFees, string feeIds, int acadamicYear)
        {
            return DataAccess.Transaction((con, tr) =>
            {
                // From each row only FeeTypeID and DueDate are read; course, year and batch come
                // from the parameters. For a non-'A' fee, the fee and the student must both be 'L'
                // or both not 'L', so a 'D' fee reaches direct students but not lateral ones. A
                // hit on an existing key overwrites the amounts, fee type, academic year and due
                // date instead of adding a row.
                foreach (DataRow dr in dtFees.Rows)
                    DataAccess.Command(con, tr, "insert into tblStudentFees (StudentId, YearId, RevenueId, FeeTypeId, Amount, ActualAmount, RAmount, AcadamicYear, DueDate) "
                        + "select s.StudentId, @year, f.RevenueId, f.FeeTypeId, f.Amount, f.Amount, f.RAmount, @acyear, @due from tblFeeTypes f "
                        + "join tblStudents s on s.CourseId = f.CourseId and s.Batch = f.Batch and f.SeatTypeId in (0, s.SeatTypeId) "
                        + "and (f.AdmissionType = 'A' or (f.AdmissionType = 'L') = (s.AdmissionType = 'L')) "
                        + "where f.FeeTypeId = @fee and f.CourseId = @course and f.Batch = @batch and f.YearId in (0, @year) "
                        + "on duplicate key update FeeTypeId = values(FeeTypeId), Amount = values(Amount), ActualAmount = values(ActualAmount), "
                        + "RAmount = values(RAmount), AcadamicYear = values(AcadamicYear), DueDate = values(DueDate)",
                        "@year", yearId, "@acyear", acadamicYear, "@due", dr["DueDate"], "@fee", dr["FeeTypeID"], "@course", courseId, "@batch", batch).ExecuteNonQuery();
            });
        }

    }
}
