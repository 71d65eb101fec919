/*
 * Searches patients by last and first name, run on a worker thread. The constructor stores the two
 * typed names, and ProcessOnName sends them as LIKE patterns to SELECT_PatientOnName. Show then
 * binds the rows to the seeker form's grid.
 */
using System.Data.OleDb;
using Utils.DataBase;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Databases;
using PhoenixDLL.GUI.Seekers.Root;

namespace PhoenixDLL.GUI.Seekers
{
    /// <summary>
    /// Recherche des patients par nom et prénom.
    /// </summary>
    public class ThreadPatient : ThreadSeeker
    {
        private string vName;
        private string vSurname;

        public ThreadPatient(string _Name, string _Surname, fr_RootSeeker _Form)
            : base(_Form)
        {
            vName = _Name;
            vSurname = _Surname;
        }

        public override void ProcessOnName()
        {
            OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
            SqlManager.PrepareProcedure("SELECT_PatientOnName");
            // vName feeds _Nom and vSurname feeds _Prenom, in the procedure's order, because OLE
            // DB binds by position.
            SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar, 50).Value = Pattern(vName);
            SqlManager.Parameters.Add("[_Prenom]", OleDbType.VarChar, 50).Value = Pattern(vSurname);
            Show(SqlManager);
        }
    }
}
