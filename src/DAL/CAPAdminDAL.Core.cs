using System.Data;

namespace NsCAPDAL
{
    // Courses, years, departments and branches: read by most screens.
    public partial class CAPAdminDAL
    {
        // allCourses: table 0 every course, table 1 the college's courses; else table 0 the college's courses.
        public DataTableCollection GetCourses(bool allCourses)
        {
            string college = "select CourseId, CourseName from tblCourses where IsCollegeCourse = 1 order by CourseId";
            return DataAccess.GetDataSet(allCourses ? "select CourseId, CourseName from tblCourses order by CourseId; " + college : college).Tables;
        }

        public DataTable GetYearsByCourseId(int courseId)
        {
            return DataAccess.GetTable("select YearId, YearName from tblYears where CourseId = @course order by YearId", "@course", courseId);
        }

        // departmentId 0: every department, with its head (hod: the employee's id, depthod: name).
        public DataTable GetDepartments(int departmentId)
        {
            return DataAccess.GetTable("select d.DepartmentId, d.DepartmentCode, d.DepartmentName, d.DesignationId, ifnull(d.HOD, 0) hod, "
                + "ifnull(e.EmployeeName, '') depthod, ifnull(d.HOD, 0) headofemployee from tblDepartments d left join tblEmployees e on e.EmployeeId = d.HOD "
                + "where @dept = 0 or d.DepartmentId = @dept order by d.DepartmentName", "@dept", departmentId);
        }

        // Table 0 the course's branches, table 1 its years.
        public DataSet GetBranches(int courseId)
        {
            return DataAccess.GetDataSet("select b.BranchId, b.BranchName, b.Branch, b.DepartmentId, d.DepartmentName Departmentname from tblBranches b "
                + "join tblDepartments d on d.DepartmentId = b.DepartmentId where b.CourseId = @course order by b.BranchName; "
                + "select YearId, YearName from tblYears where CourseId = @course order by YearId", "@course", courseId);
        }
    }
}
