/*
 * Keeps the college's course list, branches, departments and its details row in step with the
 * database, each write returning DataAccess's result string. Branch and department deletes pass
 * through ExecuteUnlessUsed, which runs a count query first and returns a refusal text instead of
 * deleting while anything still refers to the id. DeleteCourses makes the same check inline over a
 * list of ids. Inserts and updates share one method each, chosen by a zero id or a mode character.
 */
using System;
using System.Data;

namespace NsCAPDAL
{
    // Courses, branches, departments and the college's details.
    public partial class CAPAdminDAL
    {
        // Deletes (or runs delete) with @id unless the count query finds rows that use it.
        static string ExecuteUnlessUsed(string used, string message, string delete, int id)
        {
            // Both queries bind the same id to @id. A count of 2 returns message as it stands,
            // which callers see as a non-empty result like any failed write. A count of 0 runs
            // delete and returns its result.
            return Convert.ToInt32(DataAccess.GetValue(used, "@id", id)) > 0 ? message : DataAccess.Execute(delete, "@id", id);
        }

        // courseNames: comma-separated names of courses the college starts running.
        public string InsertCourses(string courseNames)
        {
            // find_in_set matches whole comma-separated items, so "A,B" marks both courses, while
            // a space after a comma stops the next name from matching.
            return DataAccess.Execute("update tblCourses set IsCollegeCourse = 1 where find_in_set(CourseName, @names)", "@names", courseNames);
        }

        // courseIds: comma-separated ids of courses the college stops running; refused while they have branches.
        public string DeleteCourses(string courseIds)
        {
            // One count covers the whole list: if any listed course still has a branch, none of
            // the courses changes.
            if (Convert.ToInt32(DataAccess.GetValue("select count(*) from tblBranches where find_in_set(CourseId, @ids)", "@ids", courseIds)) > 0)
                return "Delete the course's branches first";
            return DataAccess.Execute("update tblCourses set IsCollegeCourse = 0 where find_in_set(CourseId, @ids)", "@ids", courseIds);
        }

        // branchId 0: a new branch.
        public string InsertUpdateBranch(int branchId, string branchName, string shortName, int courseId, int deptId)
        {
            // Every parameter is bound on both paths; only the update text refers to @id.
            return DataAccess.Execute(branchId == 0
                ? "insert into tblBranches (CourseId, DepartmentId, BranchName, Branch) values (@course, @dept, @name, @short)"
                : "update tblBranches set CourseId = @course, DepartmentId = @dept, BranchName = @name, Branch = @short where BranchId = @id",
                "@course", courseId, "@dept", deptId, "@name", branchName, "@short", shortName, "@id", branchId);
        }

        public string DeleteBranch(int branchId)
        {
            return ExecuteUnlessUsed("select count(*) from tblStudents where BranchId = @id", "The branch has students",
                "delete from tblBranches where BranchId = @id", branchId);
        }

        // designationId 0: every designation.
        public DataTable GetDesignations(int designationId)
        {
            // With @id 0 the first test holds for every row, so the whole list comes back.
            return DataAccess.GetTable("select DesignationID, Designation from tblDesignations where @id = 0 or DesignationID = @id order by Designation", "@id", designationId);
        }

        // mode 'I' inserts, else updates deptId; designationId and hod 0: none.
        public string InsertUpdateDepartment(char mode, int deptId, string deptCode, string deptName, int designationId, int hod)
        {
            // nullif stores a 0 designation or head as NULL on insert. On update, a 0 designation
            // keeps the stored DesignationId through coalesce, but a 0 head still clears HOD. Any
            // mode other than 'I' updates.
            return DataAccess.Execute(mode == 'I'
                ? "insert into tblDepartments (DepartmentCode, DepartmentName, DesignationId, HOD) values (@code, @name, nullif(@desig, 0), nullif(@hod, 0))"
                : "update tblDepartments set DepartmentCode = @code, DepartmentName = @name, DesignationId = coalesce(nullif(@desig, 0), DesignationId), HOD = nullif(@hod, 0) where DepartmentId = @id",
                "@code", deptCode, "@name", deptName, "@desig", designationId, "@hod", hod, "@id", deptId);
        }

        public string DeleteDepartment(int deptId)
        {
            // The two subqueries add up, so 3 branches and 0 employees give 3 and the delete is
            // refused.
            return ExecuteUnlessUsed("select (select count(*) from tblBranches where DepartmentId = @id) + (select count(*) from tblEmployees where DepartmentId = @id)",
                "The department has branches or employees", "delete from tblDepartments where DepartmentId = @id", deptId);
        }

        public DataTable GetCollegeDetails()
        {
            // No where clause, so every row comes back; InsertCollegeDetails only writes
            // CollegeDetailId 1.
            return DataAccess.GetTable("select CollegeName, SubHeading, ShortName, CollegeAddress, ContactNumber, WebSite, EMailID, ApprovedBy, AffiliatedTo, UniversityPlace, CollegeCode from tblCollegeDetails");
        }

        // The college has one row of details: saving replaces it.
        public string InsertCollegeDetails(string collegeName, string address, string contactNo, string website, string email, string affiliatedTo,
            string code, string shortName, string approvedBy, string univPlace, string subheading)
        {
            // With CollegeDetailId fixed at 1 and that column as the key, replace into deletes and
            // re-inserts the row, so any column left out of this list goes back to its default.
            return DataAccess.Execute("replace into tblCollegeDetails (CollegeDetailId, CollegeName, SubHeading, ShortName, CollegeAddress, ContactNumber, WebSite, EMailID, "
                + "ApprovedBy, AffiliatedTo, UniversityPlace, CollegeCode) values (1, @name, @sub, @short, @addr, @phone, @web, @mail, @approved, @affiliated, @place, @code)",
                "@name", collegeName, "@sub", subheading, "@short", shortName, "@addr", address, "@phone", contactNo, "@web", website, "@mail", email,
                "@approved", approvedBy, "@affiliated", affiliatedTo, "@place", univPlace, "@code", code);
        }
    }
}
