/*
 * Builds a selectable list of a person's roles for a WinForms dialog. The constructor creates the
 * controls, then LoadRoles turns employee roles, followed by client roles, into RoleEntry items
 * and binds them to the list box. A null person yields one placeholder entry.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using Fenrorix.FenrorixBusinessServices;

namespace App
{
    public partial class RoleListForm : Form
    {
        public RoleListForm( PersonRoleInformation oUser )
        {
            // Must run first, because LoadRoles uses m_editLV, which is created here.
            InitializeComponent();

            LoadRoles( oUser );
        }

        public void LoadRoles(PersonRoleInformation oUser)
        {
            // The list is shown only when Config.DogFood equals 1, but it is filled either way.
            m_editLV.Visible = (Config.DogFood == 1);

            IList<RoleEntry> oMyList = new List<RoleEntry>();

            // A non-null user whose employee and client collections are null or empty leaves the
            // list empty, without the placeholder.
            if (null != oUser)
            {
                if ( null != oUser.employee )
                {
                    foreach (EmployeeRoleInformation oEmployee in oUser.employee)
                    {
                        // Display text joins number, first and last name with spaces, e.g. 42,
                        // Ann, Lee gives "42 Ann Lee"; the value is the CTID as text.
                        oMyList.Add(new RoleEntry(
                            oEmployee.EMPLOYEE_NUMBER + " " + oEmployee.FIRST_NAME + " " + oEmployee.LAST_NAME,
                            oEmployee.CTID.ToString()
                            ));
                    }
                }

                if ( null != oUser.client )
                {
                    foreach (ClientRoleInformation oClient in oUser.client )
                    {
                        oMyList.Add (new RoleEntry(
                            oClient.CLIENT_NUMBER + " " + oClient.FIRST_NAME + " " + oClient.LAST_NAME ,
                            oClient.CTID.ToString()
                        ));
                    }
                }
            }
            else
	        {
                oMyList.Add (new RoleEntry(
                            "[No User]" ,
                            "[NoUser]"
                        ));
	        }

            m_editLV.DataSource = oMyList;
            // These strings must match RoleEntry's public property names, so renaming a property
            // means changing them too.
            m_editLV.DisplayMember = "RoleName";
            m_editLV.ValueMember = "RoleValue";
        }

        private void MyForm_Closed(object sender, EventArgs e)
        {
        }
    }

    class RoleEntry
    {
        string a_strRoleName;
        string a_strRoleValue;

        public RoleEntry(string strRoleName, string strRoleValue)
        {
            RoleName = strRoleName;
            RoleValue = strRoleValue;
        }

        public string RoleName
        {
            get
            {
                return a_strRoleName;
            }

            set
            {
                a_strRoleName = value;
            }
        }

        public string RoleValue
        {
            get
            {
                return a_strRoleValue;
            }

            set
            {
                a_strRoleValue = value;
            }
        }
    }
}
