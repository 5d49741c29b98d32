/*
 * Holds a person's first and last name along with an employee id and a manager id, all set by the
 * constructor.
 */
namespace TorvoZo.OposCashDesk.ReportGui2
{
    public class OrganigrammNode
    {
        private string _firstName;
		private string _lastName;
		private int _employeeId;
        private int _managerId;

        /// <summary>
        /// FirstName is the only member that can be changed after construction; the other three are
        /// read-only.
        /// </summary>
        public string FirstName { get => _firstName; set => _firstName = value; }
        public string LastName { get => _lastName; }
        public int EmployeeID { get => _employeeId; }
        public int ManagerID { get => _managerId; }

        public OrganigrammNode(string firstName, string lastName, int employeeId, int managerId)
        {
            _firstName = firstName;
            _lastName = lastName;
            _employeeId = employeeId;
            _managerId = managerId;
        }
    }
}
