/*
 * Stores script definitions in the SQLite table srvconfig_scripts and runs them on demand. Each
 * script is turned into a token by Security.ToToken before saving and rebuilt by
 * Security.FromToken when read, so the definition column carries the whole script, while name and
 * active are kept beside it. Running a script branches on its syntax: VBScript text is written to
 * a temporary file and run by the console script host within a timeout, and PowerShell is handed
 * to wiz_PowerShellIntegration. Database and execution failures are caught and recorded with
 * Database.InsertEvent instead of being thrown, so callers see only false, an empty or partial
 * list, or a default script. The instance methods of wiz_Script are thin wrappers over these
 * static methods.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
#endregion

namespace norlero.WizardLibrary.Scripts
{
    public static class wiz_ScriptIntegration
    {
        /// <summary>
        /// Wait in milliseconds used when a script's own Timeout is zero or negative, that is 15
        /// seconds.
        /// </summary>
        internal const Int32 K_DEFAULT_TIMEOUT = 15000;

        /// <summary>
        /// Maps each syntax to the extension given to its temporary file; a syntax with no entry
        /// gets no extension from GetExtention.
        /// </summary>
        private static readonly Dictionary<wiz_Script.ScriptSyntax, String> _scriptFileExtention = new Dictionary<wiz_Script.ScriptSyntax, String>()
            {
                { wiz_Script.ScriptSyntax.ssVBScript, "vbs" },
                { wiz_Script.ScriptSyntax.ssPowerShell, "ps1" }
            };

        /// <summary>
        /// Host executable per syntax: VBScript uses cscript.exe in the system folder. The
        /// PowerShell entry is empty because PowerShell scripts are run through
        /// wiz_PowerShellIntegration, not by a process started here.
        /// </summary>
        private static readonly Dictionary<wiz_Script.ScriptSyntax, String> _scriptEngine = new Dictionary<wiz_Script.ScriptSyntax, String>()
            {
                { wiz_Script.ScriptSyntax.ssVBScript, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System) + Path.DirectorySeparatorChar + "cscript.exe") },
                { wiz_Script.ScriptSyntax.ssPowerShell, "" }
            };

        /// <summary>
        /// Save a script into library
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        public static Boolean SaveScript(wiz_Script script)
        {
            Boolean returnValue = false;
            if (script != null)
            {
                try
                {
                    // Each method opens its own connection to the database named by
                    // Database.SqliteDBName and closes it when the using block ends, so no
                    // connection is shared between calls.
                    using (var cnn = new SQLiteConnection(String.Format("Data Source={0}; Version=3", Database.SqliteDBName)))
                    {
                        cnn.Open();
                        using (var transaction = cnn.BeginTransaction())
                        {
                            try
                            {
                                using (var cmd = new SQLiteCommand(cnn))
                                {
                                    // Deleting the row with the same id before inserting makes the
                                    // save an insert-or-replace: saving id 7 twice leaves one row
                                    // holding the latest definition.
                                    cmd.CommandText = "DELETE FROM srvconfig_scripts WHERE id = @id";
                                    cmd.Parameters.Add(new SQLiteParameter("@id", script.Id));
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = "INSERT INTO srvconfig_scripts (id, name, definition, active) VALUES(@id, @name, @definition, @active)";
                                    cmd.Parameters.Add(new SQLiteParameter("@id", script.Id));
                                    // The name column holds the name and description joined, e.g.
                                    // "Cleanup" and "Temp files" give "Cleanup - Temp files".
                                    // Reads rebuild scripts from the definition only, so this
                                    // column is not used to restore the script.
                                    cmd.Parameters.Add(new SQLiteParameter("@name", (script.Name + " - " + script.Description)));
                                    // The whole script, including its text, syntax and timeout,
                                    // goes into this token; GetScript and GetAllScripts read only
                                    // this column.
                                    cmd.Parameters.Add(new SQLiteParameter("@definition", Security.ToToken(script)));
                                    cmd.Parameters.Add(new SQLiteParameter("@active", script.Active));
                                    cmd.ExecuteNonQuery();
                                }

                                // The result becomes true only after the commit succeeds. If
                                // either command throws, Rollback is called, the error is logged,
                                // and the method returns false.
                                transaction.Commit();

                                returnValue = true;
                            }
                            catch (Exception te)
                            {
                                transaction.Rollback();
                                Database.InsertEvent("wiz_ScriptIntegration.SaveScript: " + te.Message, "wizard");
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Database.InsertEvent("wiz_ScriptIntegration.SaveScript: " + e.Message, "wizard");
                }
            }
            
            return returnValue;
        }

        /// <summary>
        /// Get a saved script from library
        /// </summary>
        /// <param name="scriptId"></param>
        /// <returns></returns>
        public static wiz_Script GetScript(Int32 scriptId)
        {
            // A default-constructed script is returned when the id is zero or negative, when no
            // row matches, or when reading fails, so callers never get null. Its Id stays 0 in
            // those cases.
            var script = new wiz_Script();

            if (scriptId > 0)
            {
                try
                {
                    using (var cnn = new SQLiteConnection(String.Format("Data Source={0}; Version=3", Database.SqliteDBName)))
                    {
                        cnn.Open();

                        using (var cmd = new SQLiteCommand(cnn))
                        {
                            cmd.CommandText = "SELECT definition FROM srvconfig_scripts WHERE id = @id";
                            cmd.Parameters.Add(new SQLiteParameter("@id", scriptId));

                            using (var dr = cmd.ExecuteReader())
                            {
                                if (dr.Read())
                                {
                                    // Only the first matching row is read, and the stored token
                                    // alone rebuilds the script.
                                    script = Security.FromToken<wiz_Script>(dr["definition"].ToString());
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Database.InsertEvent("wiz_ScriptIntegration.GetScript: " + e.Message, "wizard");
                }
            }
            
            return script;
        }

        /// <summary>
        /// Delete script from library
        /// </summary>
        /// <param name="scriptId"></param>
        public static void DeleteScript(Int32 scriptId)
        {
            // Only srvconfig_scripts is touched here, while DeleteAllScripts also clears
            // srvconfig_rel_scripts_thresholds. An id with no row deletes nothing and raises no
            // error.
            try
            {
                using (var cnn = new SQLiteConnection(String.Format("Data Source={0}; Version=3", Database.SqliteDBName)))
                {
                    cnn.Open();
                    using (var cmd = new SQLiteCommand(cnn))
                    {
                        cmd.CommandText = "DELETE FROM srvconfig_scripts WHERE id = @id";
                        cmd.Parameters.Add(new SQLiteParameter("@id", scriptId));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                Database.InsertEvent("wiz_ScriptIntegration.DeleteScript: " + e.Message, "wizard");
            }
        }

        /// <summary>
        /// Delete all scripts from library
        /// </summary>
        public static void DeleteAllScripts()
        {
            try
            {
                using (var cnn = new SQLiteConnection(String.Format("Data Source={0}; Version=3", Database.SqliteDBName)))
                {
                    cnn.Open();
                    using (var transaction = cnn.BeginTransaction())
                    {
                        try
                        {
                            using (var cmd = new SQLiteCommand(cnn))
                            {
                                // The command is enlisted in the transaction, so both deletes
                                // commit together or not at all.
                                cmd.Transaction = transaction;
                                cmd.CommandText = "DELETE FROM srvconfig_scripts";
                                cmd.ExecuteNonQuery();

                                // Clearing the link table between scripts and thresholds together
                                // with the scripts leaves no relation pointing at a deleted
                                // script.
                                cmd.CommandText = "DELETE FROM srvconfig_rel_scripts_thresholds";
                                cmd.ExecuteNonQuery();
                            }

                            transaction.Commit();
                        }
                        catch (Exception e)
                        {
                            // Both deletes are rolled back and the failure is logged.
                            transaction.Rollback();
                            Database.InsertEvent("wiz_ScriptIntegration.DeleteAllScripts: " + e.Message, "wizard");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Database.InsertEvent("wiz_ScriptIntegration.DeleteAllScripts: " + e.Message, "wizard");
            }
        }

        /// <summary>
        /// Get all saved scripts from library
        /// </summary>
        /// <returns></returns>
        public static List<wiz_Script> GetAllScripts()
        {
            // Rows are added as they are read. If rebuilding one row throws, the loop stops, the
            // error is logged, and the scripts read before it are still returned.
            List<wiz_Script> scriptList = new List<wiz_Script>();

            try
            {
                using (var cnn = new SQLiteConnection(String.Format("Data Source={0}; Version=3", Database.SqliteDBName)))
                {
                    cnn.Open();
                    using (var cmd = new SQLiteCommand(cnn))
                    {
                        // Only definition is used: id, name and active are selected, but each
                        // script is rebuilt wholly from its token.
                        cmd.CommandText =
                            @"SELECT id, name, definition, active 
                                            FROM srvconfig_scripts";

                        using (var dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                scriptList.Add(Security.FromToken<wiz_Script>(dr["definition"].ToString()));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Database.InsertEvent("wiz_ScriptIntegration.GetAllScripts: " + e.Message, "wizard");
            }

            return scriptList;
        }

        /// <summary>
        /// Execute the given script
        /// </summary>
        /// <param name="script"></param>
        public static Boolean ExecuteScript(wiz_Script script, Boolean force = false)
        {
            var executed = false;

            // An inactive script runs only when force is true, and wiz_Script.Execute never passes
            // force. A null script, or a syntax outside the two cases, returns false without
            // running anything.
            if ((script != null) && (script.Active || force))
            {
                switch (script.Syntax)
                {
                    case wiz_Script.ScriptSyntax.ssVBScript:
                        executed = ExecuteAsVBScript(script);
                        break;

                    case wiz_Script.ScriptSyntax.ssPowerShell:
                        executed = ExecuteAsPowerShellScript(script);
                        break;
                }
            }

            return executed;
        }

        /// <summary>
        /// Execute the given script using PowerShell
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        private static Boolean ExecuteAsPowerShellScript(wiz_Script script)
        {
            // Success and output handling are left to wiz_PowerShellIntegration.Execute, whose
            // result is returned unchanged.
            return wiz_PowerShellIntegration.Execute(script);
        }

        /// <summary>
        /// Execute the given script with the console script host
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        private static Boolean ExecuteAsVBScript(wiz_Script script)
        {
            Boolean executed = false;
            if (script != null)
            {
                try
                {
                    // The host must be mapped and present on disk. Otherwise nothing is written or
                    // started, and false is returned.
                    String engine = GetEngine(script.Syntax);
                    if (!String.IsNullOrWhiteSpace(engine) &&
                        File.Exists(engine))
                    {
                        // The script text is written to a fresh temporary file whose extension
                        // matches the syntax, e.g. .vbs. The host then receives that path as its
                        // only argument.
                        String scriptFilePath = CreateTmpFilePath(script.Syntax);
                        File.WriteAllText(scriptFilePath, script.Script);

                        if (File.Exists(scriptFilePath))
                        {
                            using (var terminal = new Process())
                            {
                                // Output is redirected so it can be stored in script.Output.
                                // Redirection needs UseShellExecute set to false, and no console
                                // window is shown.
                                terminal.StartInfo.FileName = engine;
                                terminal.StartInfo.Arguments = scriptFilePath;
                                terminal.StartInfo.UseShellExecute = false;
                                terminal.StartInfo.RedirectStandardOutput = true;
                                terminal.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                terminal.StartInfo.CreateNoWindow = true;

                                terminal.Start();
                                // Standard output is read while waiting, so neither a full
                                // redirected pipe nor a script that never exits blocks the wait.
                                var output = terminal.StandardOutput.ReadToEndAsync();
                                // A Timeout of 0 or less falls back to K_DEFAULT_TIMEOUT, while a
                                // newly constructed wiz_Script waits up to 60000 ms.
                                terminal.WaitForExit((script.Timeout > 0) ? script.Timeout : K_DEFAULT_TIMEOUT);

                                // Success means the host exited within the wait with exit code 0.
                                // A process still running is ended and counts as not executed.
                                if (terminal.HasExited) { executed = (terminal.ExitCode == 0); } else { terminal.Kill(); }
                                // Result waits until the output read finishes, which happens once
                                // the process has exited or been killed and its pipe is closed.
                                script.Output = output.Result;
                            }
                            // The temporary file is deleted only after the process object has been
                            // disposed.
                            File.Delete(scriptFilePath);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Failures such as writing the temporary file or starting the host are logged
                    // here and leave executed false.
                    Database.InsertEvent("wiz_ScriptIntegration.ExecuteAsVBScript: " + e.Message, "wizard");
                }
            }

            return executed;
        }

        /// <summary>
        /// Create a temporary file path with the appropriate extension based on the syntax
        /// </summary>
        /// <param name="scriptType"></param>
        /// <returns></returns>
        internal static String CreateTmpFilePath(wiz_Script.ScriptSyntax scriptType)
        {
            // GetTempFileName creates an empty file with a unique name. That file is deleted and
            // only its name is reused with the script's extension, e.g. tmp3A1F.tmp becomes
            // tmp3A1F.vbs, so the returned path names a file that does not exist yet.
            var filePath = Path.GetTempFileName();

            if (File.Exists(filePath))
            {
                File.Delete(filePath);
                filePath = Path.ChangeExtension(filePath, GetExtention(scriptType));
            }

            // If the temporary file is not found, the path is returned with its .tmp extension
            // unchanged.
            return filePath;
        }

        /// <summary>
        /// Get the engine which should run the given syntax
        /// </summary>
        /// <param name="scriptType"></param>
        /// <returns></returns>
        private static String GetEngine(wiz_Script.ScriptSyntax scriptType)
        {
            String engine = String.Empty;
            // TryGetValue sets engine to null when the syntax has no entry, so unmapped values
            // give null rather than an empty string. The caller checks the result with
            // IsNullOrWhiteSpace.
            _scriptEngine.TryGetValue(scriptType, out engine);

            return engine;
        }

        /// <summary>
        /// Get the file extention which should run the given syntax
        /// </summary>
        /// <param name="scriptType"></param>
        /// <returns></returns>
        private static String GetExtention(wiz_Script.ScriptSyntax scriptType)
        {
            String extention = String.Empty;
            // An unmapped syntax gives null, and Path.ChangeExtension removes the extension when
            // given null.
            _scriptFileExtention.TryGetValue(scriptType, out extention);

            return extention;
        }
    }

    /// <summary>
    /// Script definition serialized as a data contract named Script, with the DataMember names
    /// below as its member names.
    /// </summary>
    [DataContract(Name = "Script")]
    public class wiz_Script : IDisposable
    {
        /// <summary>
        /// Output holds the console text of the last VBScript run. It is not a DataMember, so it is
        /// not part of the serialized definition.
        /// </summary>
        [NonSerialized]
        private String _Output;
        [NonSerialized]
        private Boolean disposed;       

        /// <summary>
        /// The EnumMember values are the serialized names of each syntax. Because the numbers start
        /// at 1, default(ScriptSyntax) is 0 and matches neither case in ExecuteScript.
        /// </summary>
        [DataContract]
        public enum ScriptSyntax
        {
            [EnumMember(Value = "vbScript")]
            ssVBScript = 1,

            [EnumMember(Value = "powerShellScript")]
            ssPowerShell = 2
        }

        #region * DataMembers 

        [DataMember(Name = "id")]
        public Int32 Id { get; set; }

        /// <summary>
        /// The DefaultValue attributes on these properties are metadata and assign nothing. Initial
        /// values come from the constructor, which sets only Syntax, Active and Timeout.
        /// </summary>
        [DataMember(Name ="name")]
        [System.ComponentModel.DefaultValue("Not defined")]
        public String Name { get; set; }

        [DataMember(Name = "description")]
        [System.ComponentModel.DefaultValue("Not defined")]
        public String Description { get; set; }

        [DataMember(Name = "syntax")]
        [System.ComponentModel.DefaultValue(ScriptSyntax.ssVBScript)]
        public ScriptSyntax Syntax { get; set; }

        [DataMember(Name = "script")]
        [System.ComponentModel.DefaultValue("")]
        public String Script { get; set; }

        [DataMember(Name = "active")]
        [System.ComponentModel.DefaultValue(false)]
        public Boolean Active { get; set; }

        /// <summary>
        /// A new instance gets 60000 ms from the constructor, not the 5000 named in DefaultValue.
        /// ExecuteAsVBScript uses this value whenever it is positive.
        /// </summary>
        [DataMember(Name = "timeout")]
        [System.ComponentModel.DefaultValue(5000)]
        public int Timeout { get; set; }

        [DataMember(Name = "message")]
        [System.ComponentModel.DefaultValue("The askWhizz recommends to run the script to increase your system performance. Do you want to proceed?")]
        public String Message { get; set; }

        /// <summary>
        /// Script output messages
        /// </summary>
        public String Output
        {
            get { return _Output; }
            set { _Output = value; }
        }

        #endregion

        #region * Constructor

        /// <summary>
        /// New scripts are VBScript, inactive and have a 60-second timeout. Name, Description,
        /// Script and Message stay null.
        /// </summary>
        public wiz_Script()
        {
            Syntax = ScriptSyntax.ssVBScript;
            Active = false;
            Timeout = 60000;
        }

        #endregion

        #region * Public Methods

        /// <summary>
        /// Execute this script
        /// </summary>
        /// <returns></returns>
        public Boolean Execute()
        {
            // Runs without force, so an inactive script is not executed and false is returned.
            return wiz_ScriptIntegration.ExecuteScript(this);
        }
               
        /// <summary>
        /// Save this script into the library
        /// </summary>
        /// <returns></returns>
        public Boolean Save()
        {
            // Saves by Id, replacing any stored script with the same Id.
            return wiz_ScriptIntegration.SaveScript(this);
        }
        
        /// <summary>
        /// Erase this script from library
        /// </summary>
        public void Delete()
        {
            wiz_ScriptIntegration.DeleteScript(Id);
        }
               
        /// <summary>
        /// Populate this script with data from library based in the scriptId
        /// </summary>
        /// <param name="scriptId"></param>
        public void Load(Int32 scriptId)
        {
            // The fetched copy is disposed when the block ends, and disposing clears its fields,
            // so all copying must stay inside the block. An id with no stored script copies the
            // defaults of a new wiz_Script, so this instance loses its own values, Id included.
            // Output is not copied.
            using (var script = wiz_ScriptIntegration.GetScript(scriptId))
            {
                Active = script.Active;
                Description = script.Description;
                Id = script.Id;
                Name = script.Name;
                Script = script.Script;
                Timeout = script.Timeout;
                Syntax = script.Syntax;
                Message = script.Message;
            }
        }

        #endregion

        #region * IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing with true resets the definition fields to empty or default values. The
        /// disposed flag keeps a second call from running again, and a call from the finalizer only
        /// sets the flag.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    Active = false;
                    Description = String.Empty;
                    Id = 0;
                    Name = String.Empty;
                    Script = String.Empty;
                    Timeout = 0;
                    Syntax = ScriptSyntax.ssVBScript;
                }

                disposed = true;
            }
        }

        ~wiz_Script()
        {
            Dispose(false);
        }

        #endregion
                
    }
}
