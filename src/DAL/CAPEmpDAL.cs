/*
 * Lists employees with their department name and designation, joining the three tables and sorting
 * by employee name.
 */
using System.Data;

namespace NsCAPDAL
{
    /// <summary>
    /// Data access for employees.
    /// </summary>
    public partial class CAPEmpDAL
    {
        // departmentId 0: every employee, with department and designation.
        public DataTable GetEmployeeList(int departmentId)
        {
            // The one @dept value is used twice: 0 makes the first test true for every row, and
            // any other value keeps only that department. The inner joins leave out employees
            // whose department or designation row is missing.
            return DataAccess.GetTable("select e.EmployeeId, e.EmployeeCode, e.EmployeeName, e.DepartmentId, d.DepartmentName, e.DesignationId, g.Designation "
                + "from tblEmployees e join tblDepartments d on d.DepartmentId = e.DepartmentId join tblDesignations g on g.DesignationID = e.DesignationId "
                + "where @dept = 0 or e.DepartmentId = @dept order by e.EmployeeName", "@dept", departmentId);
        }
    }
}
