/*
 * Maintains locations, typed and linked to a parent through ParentId, and loads committed student
 * fees and advances in bulk. GetDataToImportCommitedFees returns students by roll number, each
 * year's position in its course, the revenue heads and the current fee rows. These carry the
 * student, year and revenue ids that ImportCommittedFees expects in its rows, which it writes in
 * one DataAccess transaction.
 */
using System;
using System.Data;

namespace NsCAPDAL
{
    // Locations and the committed fees import.
    public partial class CAPAdminDAL
    {
        // parentId < 0: every location of the type.
        public DataTable GetLocations(char locationType, int parentId)
        {
            // parentId -1 returns every location of the type, while 0 or more returns only that
            // parent's children. The type goes in as a one-character string.
            return DataAccess.GetTable("select LocationId, LocationName from tblLocations where LocationType = @type and (@parent < 0 or ParentId = @parent) "
                + "order by LocationName", "@type", locationType.ToString(), "@parent", parentId);
        }

        // mode 'I' inserts, 'U' renames locationId.
        public string InsertUpdateLocation(char mode, int locationId, string locationName, char locationType, int parentId)
        {
            // The update renames only, ignoring type and parent. locationName must not be null,
            // because Trim runs before any query.
            return DataAccess.Execute(mode == 'I'
                ? "insert into tblLocations (LocationName, LocationType, ParentId) values (@name, @type, @parent)"
                : "update tblLocations set LocationName = @name where LocationId = @id",
                "@id", locationId, "@name", locationName.Trim(), "@type", locationType.ToString(), "@parent", parentId);
        }

        public string DeleteLocation(int locationId)
        {
            return DataAccess.Execute("delete from tblLocations where LocationId = @id", "@id", locationId);
        }

        // All rows of dtLoc (LocationName, LocationType, ParentId) or none.
        public string ImportLocations(DataTable dtLoc)
        {
            return DataAccess.Transaction((con, tr) =>
            {
                // A DBNull ParentId is stored as 0 through ifnull.
                foreach (DataRow dr in dtLoc.Rows)
                    DataAccess.Command(con, tr, "insert into tblLocations (LocationName, LocationType, ParentId) values (@name, @type, ifnull(@parent, 0))",
                        "@name", dr["LocationName"], "@type", dr["LocationType"].ToString(), "@parent", dr["ParentId"]).ExecuteNonQuery();
            });
        }

        // Table 0 the students (rollno, studentid, cid), 1 the years with their place in the course (courseid, slno, yearid),
        // 2 the revenue heads, 3 the students' fees.
        public DataSet GetDataToImportCommitedFees()
        {
            // row_number numbers each course's years from 1 in YearId order, so YearIds 7, 8, 9 of
            // one course get slno 1, 2, 3.
            return DataAccess.GetDataSet("select RollNo rollno, StudentId studentid, CourseId cid from tblStudents; "
                + "select CourseId courseid, row_number() over (partition by CourseId order by YearId) slno, YearId yearid from tblYears; "
                + "select RevenueId revenueid, RevenueName revenuename from tblRevenueHeads; "
                + "select StudentId studentid, RevenueId revenueid, Amount amount, ActualAmount actualamount, YearId yearid, AcadamicYear acadamicyear, "
                + "RAmount ramount from tblStudentFees");
        }

        public string ImportCommittedFees(DataTable dtFees)
        {
            // Passing null skips writing advances.
            return ImportCommittedFees(dtFees, null);
        }

        // Every row of dtFees becomes the student's fee of that year and revenue head; dtAdvance (studentid, inyearid,
        // revenueid, amount) the advances paid.
        public string ImportCommittedFees(DataTable dtFees, DataTable dtAdvance)
        {
            return DataAccess.Transaction((con, tr) =>
            {
                // A hit on an existing key overwrites the amounts. A null ramount becomes 0. A
                // null acadamicyear keeps the stored year on update but is stored as NULL on
                // insert.
                foreach (DataRow dr in dtFees.Rows)
                    DataAccess.Command(con, tr, "insert into tblStudentFees (StudentId, YearId, RevenueId, Amount, ActualAmount, RAmount, AcadamicYear) "
                        + "values (@student, @year, @rev, @amount, @actual, ifnull(@ramount, 0), @acyear) on duplicate key update Amount = values(Amount), "
                        + "ActualAmount = values(ActualAmount), RAmount = values(RAmount), AcadamicYear = ifnull(values(AcadamicYear), AcadamicYear)",
                        "@student", dr["studentid"], "@year", dr["yearid"], "@rev", dr["revenueid"], "@amount", dr["amount"],
                        "@actual", dr["actualamount"], "@ramount", dr["ramount"], "@acyear", dr["acadamicyear"]).ExecuteNonQuery();
                // Advances are written after the fees in the same transaction, replacing Amount
                // when the key already exists.
                if (dtAdvance != null)
                    foreach (DataRow dr in dtAdvance.Rows)
                        DataAccess.Command(con, tr, "insert into tblAdvanceFees (StudentId, InYearId, RevenueId, Amount) values (@student, @year, @rev, @amount) "
                            + "on duplicate key update Amount = values(Amount)",
                            "@student", dr["studentid"], "@year", dr["inyearid"], "@rev", dr["revenueid"], "@amount", dr["amount"]).ExecuteNonQuery();
            });
        }
    }
}
