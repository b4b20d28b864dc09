/*
 * Supplies report reads: complaints and suggestions over a date range, and the academic calendar
 * per course and year. It also holds the resource type list with its writes. Complaints and
 * suggestions share the PostedSql template, filled once with each table name and sent as one
 * two-statement batch.
 */
using System;
using System.Data;

namespace NsCAPDAL
{
    // Complaints register, academic calendar and resource types.
    public partial class CAPAdminDAL
    {
        /// <summary>
        /// PostedBy chooses the join: 'E' matches only the employee and department joins, 'S' only
        /// the student join, and ifnull takes whichever matched. The trailing "; " lets two copies
        /// run as one batch.
        /// </summary>
        const string PostedSql = "select p.PostedBy, ifnull(e.EmployeeCode, s.RollNo) Code, ifnull(e.EmployeeName, s.StudentName) PersonName, "
            + "date_format(p.PostedOn, '%d/%m/%Y') PostedOn, ifnull(d.DepartmentName, '') DeptName, p.StrDescription from {0} p "
            + "left join tblEmployees e on p.PostedBy = 'E' and e.EmployeeId = p.PostedById left join tblDepartments d on d.DepartmentId = e.DepartmentId "
            + "left join tblStudents s on p.PostedBy = 'S' and s.StudentId = p.PostedById where p.PostedOn >= @from and p.PostedOn < @to order by p.PostedOn; ";

        // Dates as the register passes them (from inclusive, to exclusive). Table 0 complaints, table 1 suggestions.
        public DataSet GetAllCompalintsAndSuggestions(string fromDate, string toDate)
        {
            // DateTime.Parse reads the text in the current culture and throws on an unreadable
            // date before any query runs.
            return DataAccess.GetDataSet(string.Format(PostedSql, "tblComplaints") + string.Format(PostedSql, "tblSuggestions"),
                "@from", DateTime.Parse(fromDate), "@to", DateTime.Parse(toDate));
        }

        // courseId 0: every course; academicYear 0: each course's latest academic year.
        public DataTable GetAcademicCalenderReport(int courseId, int academicYear, ref string errorMessage)
        {
            try
            {
                // With @ay 0 the subquery finds each course's own latest year, so two courses can
                // show different years in one result.
                return DataAccess.GetTable("select a.CourseId courseid, a.SemesterId semesterid, s.SemesterName semestername, a.Batch batch, "
                    + "a.InstructionDescription instructiondescription, a.StartDate startdate, a.EndDate enddate from tblAcademicCalender a "
                    + "join tblSemesters s on s.SemesterId = a.SemesterId where (@course = 0 or a.CourseId = @course) and a.AcademicYear = "
                    + "if(@ay = 0, (select max(x.AcademicYear) from tblAcademicCalender x where x.CourseId = a.CourseId), @ay) "
                    + "order by a.CourseId, a.SemesterId, a.StartDate", "@course", courseId, "@ay", academicYear);
            }
            catch (Exception ex)
            {
                // On failure the caller gets null and the exception text in errorMessage.
                errorMessage = ex.Message;
                return null;
            }
        }

        public DataTable BindResouces()
        {
            return DataAccess.GetTable("select ResourceTypeId, ResourceType from tblResourceTypes order by ResourceType");
        }

        // resourceTypeId 0: a new resource type.
        public string InsertUpdateResourceTypes(int resourceTypeId, string resourceType)
        {
            if (resourceTypeId == 0)
                return DataAccess.Execute("insert into tblResourceTypes (ResourceType) values (@type)", "@type", resourceType);
            return DataAccess.Execute("update tblResourceTypes set ResourceType = @type where ResourceTypeId = @id", "@type", resourceType, "@id", resourceTypeId);
        }

        public string DeleteExistingResouce(int resourceTypeId)
        {
            return DataAccess.Execute("delete from tblResourceTypes where ResourceTypeId = @id", "@id", resourceTypeId);
        }
    }
}
