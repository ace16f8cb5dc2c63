/*
 * Keeps a desktop agent's local state in one SQLite file: chat and bot messages, internal event
 * rows, a single-row UserInfo profile, a key/value Parameters table, monitoring thresholds with
 * their script links, and notification headers with detail rows. Each public static method opens
 * its own short-lived connection from the shared path and connection-string format, runs one or a
 * few commands, and closes it again. Most methods return a default value such as 0, false,
 * DateTime.MinValue or an empty object instead of throwing. Most failures are written back into
 * the Events table through InsertEvent, which swallows its own errors, so logging never calls
 * itself again. The static constructor creates the file from the embedded schema when it is
 * missing, and Clean prunes old rows by the retention constants before vacuuming.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using norlero.WizardLibrary.Serialization;
using System.Globalization;
using Newtonsoft.Json;
using norlero.WizardLibrary.Service;
using norlero.WizardLibrary.Bot;
using System.Net.NetworkInformation;

namespace norlero.WizardLibrary
{
    /// <summary>
    /// No connection is held between calls, so callers never share one. Date columns are written as
    /// zero-padded local-time text ('yyyy-MM-dd HH:mm:ss', with '.ff' added on dialog rows), so
    /// comparing or ordering the Date text matches time order.
    /// </summary>
    public class Database
    {
        /// <summary>
        /// Evaluated before the static constructor body runs, so the constructor's existence check
        /// and every connection string use the same path. The file name is appended directly to the
        /// string returned by Misc.GetApplicationBasePath.
        /// </summary>
        public static readonly string SqliteDBName = Misc.GetApplicationBasePath() + "wizard.s3db";
        /// <summary>
        /// Every method formats this with SqliteDBName. Opening a connection creates a missing
        /// file, so the static constructor's File.Exists check is the only sign that the schema
        /// still has to be applied.
        /// </summary>
        public const string K_SQLITECONNECTIONSTRING = "Data Source={0}; Version=3";
        /// <summary>
        /// Retention windows in days. Dialog-type rows (D, F, B, S, Y) older than 120 days are
        /// hidden by GetMessages and deleted by CleanDialogs. Event rows (E) use 30 days in
        /// GetEvents and CleanEvents, and notification headers use 30 days in CleanNotifications.
        /// </summary>
        protected const int K_DAYS_TO_KEEP_DIALOGS = 120;
        protected const int K_DAYS_TO_KEEP_EVENTS = 30;
        protected const int K_DAYS_TO_KEEP_NOTIFICATIONS = 30;
        /* MESSAGE TYPES */
        public const string K_EVENT = "E"; //Event
        /// <summary>
        /// These single-letter codes are stored in Events.Type. The two GetMessageType overloads
        /// convert them to and from wiz_Message.MessageType; E and U have no MessageType case and
        /// read back as Chat.
        /// </summary>
        public const string K_DIALOG = "D"; //Dialog
        public const string K_SYSTEM = "Y"; // System Message
        public const string K_BOT = "B"; //Bot Message
        public const string K_FILE = "F"; //File 
        public const string K_SNIPPET = "S"; //Code snippet
        public const string K_UPDATE = "U"; //Wizard Updated
        public const string K_UPDATED_FAIL = "FAIL"; //Version recorded when an update could not be installed


        /// <summary>
        /// Key for the device's friendly name in Parameters. SaveParameter and GetParameter
        /// lowercase keys, so it is stored and looked up as 'devicefriendlyname'.
        /// </summary>
        internal const string DEVICE_FRIENDLY_NAME_CODE = "DeviceFriendlyName";

        /// <summary>
        /// Limits what BinaryFormatter may build in GetLanguages. A type resolves only when it
        /// comes from mscorlib and is System.String, or is a generic Dictionary, KeyValuePair or
        /// GenericEqualityComparer whose name starts with one of the listed prefixes. Any other
        /// type name throws SerializationException, which GetLanguages catches and logs.
        /// </summary>
        private sealed class LanguagesBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Matched with an ordinal StartsWith against the full generic type name. That name
            /// carries the first type argument right after the opening double bracket, so these
            /// prefixes pin that argument to System.String.
            /// </summary>
            private static readonly string[] AllowedTypePrefixes =
            {
                "System.Collections.Generic.Dictionary`2[[System.String",
                "System.Collections.Generic.KeyValuePair`2[[System.String",
                "System.Collections.Generic.GenericEqualityComparer`1[[System.String"
            };

            /// <summary>
            /// BinaryFormatter calls this for the types named in the stream. The assembly name and
            /// the type name must both be non-null. The Type is then resolved from the type name
            /// and assembly name joined exactly as the stream gave them.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (assemblyName != null && assemblyName.StartsWith("mscorlib", StringComparison.Ordinal) && typeName != null
                    && (typeName == "System.String" || AllowedTypePrefixes.Any(prefix => typeName.StartsWith(prefix, StringComparison.Ordinal))))
                {
                    return Type.GetType(typeName + ", " + assemblyName);
                }
                // Throwing here aborts deserialisation of the whole payload, not just this one
                // type.
                throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
            }
        }

        /// <summary>
        /// A missing database file is created from the schema shipped in this library (wizard.sql).
        /// </summary>
        static Database()
        {
            // Runs once, before the first use of any Database member. An existing file is left as
            // it is, even an empty or older one, and no schema changes are applied to it here.
            if (!File.Exists(SqliteDBName))
            {
                try
                {
                    // The schema comes from the embedded resource
                    // 'norlero.WizardLibrary.wizard.sql'. If that resource is absent,
                    // GetManifestResourceStream returns null and the StreamReader constructor
                    // throws before any connection is created.
                    using (var schema = new StreamReader(typeof(Database).Assembly.GetManifestResourceStream("norlero.WizardLibrary.wizard.sql")))
                    using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                    {
                        conn.Open();
                        // The whole script is passed as one command text; System.Data.SQLite runs
                        // the semicolon-separated statements in it one after another.
                        using (SQLiteCommand cmd = new SQLiteCommand(schema.ReadToEnd(), conn))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Errors go to standard error rather than to InsertEvent, because the Events
                    // table may not exist at this point. If the command fails after Open, the file
                    // already exists and later runs skip this block.
                    Console.Error.WriteLine("Database: " + exc.Message);
                }
            }
        }

        /// <summary>
        /// Execute sql sentence
        /// </summary>
        /// <param name="sql">SQL Sentence</param>
        public static int ExecuteNonQuery(string sql)
        {
            // -1 means the file is missing or the statement threw. Otherwise this holds the count
            // the provider reports, which SetThresholdVersion tells apart from -1.
            int iAffectedRows = -1;
            // This check runs before opening, so this path never creates an empty database file at
            // a missing path.
            if (Exists())
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                        {
                            iAffectedRows = cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception exc)
                {
                    // The SQL text goes into the logged message so the failing statement can be
                    // found in the Events table.
                    Database.InsertEvent("Database.ExecuteNonQuery: [" + sql + "] \n" + exc.Message, "wizard", "me", true);
                }
            }
            return iAffectedRows;
        }

        /// <summary>
        /// Any exception from File.Exists is swallowed and reported as false.
        /// </summary>
        private static bool Exists()
        {
            bool result = false;
            try
            {
                result = File.Exists(SqliteDBName);
            }
            catch (Exception)
            { }
            return result;
        }

        /// <summary>
        /// Writes a U row, which GetDateTimeFromLastUpdate later reads back by highest ID. User
        /// name 'wizard', Sent 'Y' and Source 'me' are fixed. True only when the insert added a
        /// row.
        /// </summary>
        public static bool InsertUpdateEvent(string message)
        {
            bool result = false;
            // The colons are quoted, so they stay literal whatever the current culture's time
            // separator is. The zero-padded fields keep text order equal to time order, which the
            // Date comparisons in GetMessages, GetEvents and CleanEntries depend on.
            string date = DateTime.Now.ToString("yyyy-MM-dd HH':'mm':'ss");
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "INSERT INTO Events" +
                                        "(Type, Message, Date, UserName, Sent, Source) " +
                                        "VALUES(@type, @message, @date, @username, @sent, @source)";
                        cmd.Parameters.Add(new SQLiteParameter("@type", Database.K_UPDATE));
                        cmd.Parameters.Add(new SQLiteParameter("@message", message));
                        cmd.Parameters.Add(new SQLiteParameter("@date", date));
                        cmd.Parameters.Add(new SQLiteParameter("@username", "wizard"));
                        cmd.Parameters.Add(new SQLiteParameter("@sent", "Y"));
                        cmd.Parameters.Add(new SQLiteParameter("@source", "me"));
                        result = cmd.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception exc)
            {
                // A failure here is logged as an ordinary E row through InsertEvent.
                Database.InsertEvent("Database.InsertUpdateEvent: \n" + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Writes an E row and serves as the error sink for almost every other method. It therefore
        /// never throws and never logs through itself: any exception, including a missing Events
        /// table, is swallowed and shows only as a false result.
        /// </summary>
        public static bool InsertEvent(string message, string userName = "wizard", string source = "me", bool sent = true)
        {
            bool result = false;
            string date = DateTime.Now.ToString("yyyy-MM-dd HH':'mm':'ss");
            // Sent uses the same 'Y'/'N' text convention as the dialog inserts.
            string bSent = (sent) ? "Y" : "N";
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "INSERT INTO Events" +
                                        "(Type, Message, Date, UserName, Sent, Source) " +
                                        "VALUES(@type, @message, @date, @username, @sent, @source)";
                        cmd.Parameters.Add(new SQLiteParameter("@type", Database.K_EVENT));
                        cmd.Parameters.Add(new SQLiteParameter("@message", message));
                        cmd.Parameters.Add(new SQLiteParameter("@date", date));
                        cmd.Parameters.Add(new SQLiteParameter("@username", userName));
                        cmd.Parameters.Add(new SQLiteParameter("@sent", bSent));
                        cmd.Parameters.Add(new SQLiteParameter("@source", source));
                        result = cmd.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception)
            { }
            return result;
        }

        /// <summary>
        /// Maps a MessageType to its Events.Type code. Chat, and any enum value without a case,
        /// fall back to D. Example: Snippet becomes 'S', which the string overload turns back into
        /// Snippet, so the five listed kinds round-trip.
        /// </summary>
        private static string GetMessageType(wiz_Message.MessageType messagetype)
        {
            string type = Database.K_DIALOG;
            switch (messagetype)
            {
                case wiz_Message.MessageType.Chat:
                    type = Database.K_DIALOG;
                    break;
                case wiz_Message.MessageType.System:
                    type = Database.K_SYSTEM;
                    break;
                case wiz_Message.MessageType.Bot:
                    type = Database.K_BOT;
                    break;
                case wiz_Message.MessageType.File:
                    type = Database.K_FILE;
                    break;
                case wiz_Message.MessageType.Snippet:
                    type = Database.K_SNIPPET;
                    break;
            }
            return type;
        }

        /// <summary>
        /// Reverse of the overload above. The code is trimmed and uppercased before matching, so '
        /// b ' reads as Bot. Null, blank, E, U and any unknown code all yield Chat.
        /// </summary>
        private static wiz_Message.MessageType GetMessageType(string messagetype)
        {
            wiz_Message.MessageType type = wiz_Message.MessageType.Chat;
            if (!String.IsNullOrWhiteSpace(messagetype))
            {
                switch (messagetype.Trim().ToUpper())
                {
                    case Database.K_DIALOG:
                        type = wiz_Message.MessageType.Chat;
                        break;
                    case Database.K_BOT:
                        type = wiz_Message.MessageType.Bot;
                        break;
                    case Database.K_FILE:
                        type = wiz_Message.MessageType.File;
                        break;
                    case Database.K_SNIPPET:
                        type = wiz_Message.MessageType.Snippet;
                        break;
                    case Database.K_SYSTEM:
                        type = wiz_Message.MessageType.System;
                        break;
                }
            }
            return type;
        }

        /// <summary>
        /// Stores one chat message and returns its local Events.ID, or 0 on any failure. A message
        /// that already carries a server conversation ID first removes any row with the same
        /// ServerID and type, so storing the same server message twice leaves one row.
        /// </summary>
        public static int InsertDialogMessage(int roomID, string username, wiz_Message message)
        {
            int localId = 0;            
            // Dialog dates keep hundredths of a second ('ss.ff'), unlike event rows. Messages
            // stored within the same second therefore still sort by their Date text.
            string date = message._message_date.ToString("yyyy-MM-dd HH':'mm':'ss.ff");
            string sent = (message.message_sent) ? "Y" : "N";
            // Source holds the sender's name only for agent messages; anything the local user sent
            // is stored as 'me'. Readers rebuild senderIsAgent by testing Source != 'me'.
            string from = (message.senderIsAgent) ? message.message_from : "me";
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            using (SQLiteCommand cmd = conn.CreateCommand())
                            {
                                // The delete, the insert and the ID lookup below all reuse this
                                // one command, so all three run inside the transaction.
                                cmd.Transaction = transaction;
                                string type = GetMessageType(message.message_type);

                                // A conversationID of 0 or below deletes nothing, and that value
                                // is written into ServerID. UpdateMessageWithServerId can replace
                                // it later.
                                if (message.conversationID > 0)
                                {
                                    cmd.CommandText = "DELETE FROM Events WHERE ServerID = @serverId AND Type = @type";
                                    cmd.Parameters.Add(new SQLiteParameter("@serverId", message.conversationID));
                                    cmd.Parameters.Add(new SQLiteParameter("@type", type));
                                    cmd.ExecuteNonQuery();
                                }

                                // Only this single-message path writes FileSize.
                                // InsertDialogMessages leaves that column out.
                                cmd.CommandText = "INSERT INTO Events" +
                                    "(ServerID, roomId, Type, Message, Date, UserName, Sent, Source, FileID, FileSize) " +
                                    "VALUES(@serverId, @roomID, @type, @message, @date, @username, @sent, @source, @fileId, @fileSize)";
                                cmd.Parameters.Add(new SQLiteParameter("@serverId", message.conversationID));
                                cmd.Parameters.Add(new SQLiteParameter("@roomID", roomID));
                                cmd.Parameters.Add(new SQLiteParameter("@type", type));
                                cmd.Parameters.Add(new SQLiteParameter("@message", message.message));
                                cmd.Parameters.Add(new SQLiteParameter("@date", date));
                                cmd.Parameters.Add(new SQLiteParameter("@username", username));
                                cmd.Parameters.Add(new SQLiteParameter("@sent", sent));
                                cmd.Parameters.Add(new SQLiteParameter("@source", from));
                                cmd.Parameters.Add(new SQLiteParameter("@fileId", message.fileId));
                                cmd.Parameters.Add(new SQLiteParameter("@fileSize", message.fileSize));
                                cmd.ExecuteNonQuery();

                                // The new row's ID is taken as the highest ID of this type among
                                // rows whose UserName matches a UserInfo username. The read runs
                                // inside the uncommitted transaction. When the username argument
                                // matches the stored profile, that maximum is normally the row
                                // just inserted.
                                cmd.CommandText = "SELECT IFNULL(MAX(ID), 0) as lastId FROM Events e, UserInfo i WHERE Type = '" + type + "' AND i.username = e.UserName";
                                localId = Convert.ToInt32(cmd.ExecuteScalar());
                            }
                            // Commit only after the ID is read. Any failure, the commit's too, rolls
                            // back the delete and the insert together.
                            transaction.Commit();
                        }
                        catch (Exception exc)
                        {
                            // The rolled back row has no ID: the caller sees a localId of 0.
                            localId = 0;
                            transaction.Rollback();
                            // The message object is concatenated into the log text, so what is
                            // logged depends on wiz_Message.ToString.
                            Database.InsertEvent("Database.InsertDialogMessage: \n" + message + exc.Message, "wizard", "me", true);
                        }


                    }
                    conn.Close();
                }
            }
            catch (Exception exc)
            {
                // Reached when opening the connection or beginning the transaction fails, or when
                // the inner Rollback throws. localId is still 0 in the first two cases and was
                // reset to 0 in the last.
                Database.InsertEvent("Database.InsertDialogMessage: \n" + message + exc.Message, "wizard", "me", true);
            }
            return localId;
        }

        /// <summary>
        /// Reads the stored size of an F row by FileID, counting only rows whose UserName matches
        /// the profile. With no match, ExecuteScalar returns null and Convert.ToInt64 gives 0. A
        /// NULL FileSize comes back as DBNull, which Convert.ToInt64 rejects, so the error is
        /// logged and 0 is returned.
        /// </summary>
        public static long GetFileSize(string fileId)
        {
            long fileSize = 0;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = $@"SELECT e.FileSize 
                                            FROM Events e, UserInfo i 
                                            WHERE Type = @type
                                            AND FileID = @fileId
                                            AND i.username = e.UserName";
                                            
                        cmd.Parameters.Add(new SQLiteParameter("@type", Database.K_FILE));
                        cmd.Parameters.Add(new SQLiteParameter("@fileId", fileId));
                        fileSize = Convert.ToInt64(cmd.ExecuteScalar());
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetFileSize: \n" + fileId + exc.Message, "wizard", "me", true);
            }
            return fileSize;
        }

        /// <summary>
        /// Updates every F row carrying this FileID, with no room or user filter. True when at
        /// least one row changed. An unknown FileID gives false without logging.
        /// </summary>
        public static bool SetFileSize(string fileId, long fileSize)
        {
            bool result = false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = $@"UPDATE 
                                            Events SET FileSize = @fileSize 
                                            WHERE Type = @type
                                            AND FileID = @fileId";
                                            
                        cmd.Parameters.Add(new SQLiteParameter("@type", Database.K_FILE));
                        cmd.Parameters.Add(new SQLiteParameter("@fileId", fileId));
                        cmd.Parameters.Add(new SQLiteParameter("@fileSize", fileSize));
                        result = cmd.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.SetFileSize: \n" + fileId + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Batch form of InsertDialogMessage, with the same replace-by-ServerID rule. All messages
        /// share one transaction, so either every message is stored or none is, and no local IDs
        /// are returned. FileSize is not written here.
        /// </summary>
        public static bool InsertDialogMessages(int roomID, string username, List<wiz_Message> messages)
        {
            bool result = false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            using (SQLiteCommand cmd = conn.CreateCommand())
                            {
                                cmd.Transaction = transaction;
                                // An empty list commits an empty transaction and returns true. A
                                // null list throws inside the try and ends in the rollback branch.
                                foreach (wiz_Message item in messages)
                                {
                                    string date = item._message_date.ToString("yyyy-MM-dd HH':'mm':'ss.ff");
                                    string sent = (item.message_sent) ? "Y" : "N";
                                    string from = (item.senderIsAgent) ? item.message_from : "me";
                                    string type = GetMessageType(item.message_type);

                                    if (item.conversationID > 0)
                                    {
                                        cmd.CommandText = "DELETE FROM Events WHERE ServerID = @serverId AND Type = @type";
                                        cmd.Parameters.Add(new SQLiteParameter("@serverId", item.conversationID));
                                        cmd.Parameters.Add(new SQLiteParameter("@type", type));
                                        cmd.ExecuteNonQuery();
                                    }

                                    cmd.CommandText = "INSERT INTO Events" +
                                        "(ServerID, roomID, Type, Message, Date, UserName, Sent, Source, FileID) " +
                                        "VALUES(@serverId, @roomID, @type, @message, @date, @username, @sent, @source, @fileId)";
                                    cmd.Parameters.Add(new SQLiteParameter("@serverId", item.conversationID));
                                    cmd.Parameters.Add(new SQLiteParameter("@roomID", roomID));
                                    cmd.Parameters.Add(new SQLiteParameter("@type", type));
                                    cmd.Parameters.Add(new SQLiteParameter("@message", item.message));
                                    cmd.Parameters.Add(new SQLiteParameter("@date", date));
                                    cmd.Parameters.Add(new SQLiteParameter("@username", username));
                                    cmd.Parameters.Add(new SQLiteParameter("@sent", sent));
                                    cmd.Parameters.Add(new SQLiteParameter("@source", from));
                                    cmd.Parameters.Add(new SQLiteParameter("@fileId", item.fileId));
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            transaction.Commit();
                            result = true;
                        }
                        catch (Exception)
                        {
                            // A failure on any message also undoes the rows already inserted for
                            // earlier messages in the list. This branch returns false without
                            // logging, unlike the outer catch.
                            transaction.Rollback();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.InsertDialogMessages: " + exc.Message, "wizard", "me", true);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns one page of recent conversation rows in ascending date order, limited to the
        /// room stored in UserInfo and to the last 120 days. With the defaults, LIMIT -1 is
        /// unbounded in SQLite and the offset is (1 - 1) * -1 = 0, so every row in the window comes
        /// back. Example: numRecords 20 and numPage 3 give offset 40, i.e. the 41st to 60th newest
        /// rows.
        /// </summary>
        public static List<wiz_Message> GetMessages(int numRecords = -1, int numPage = 1)
        {
            List<wiz_Message> messages = new List<wiz_Message>();
            int offset = (numPage - 1) * numRecords;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        // The cutoff is local time in the same text layout as the stored dates, so
                        // the >= test on Date text acts as a time comparison.
                        string dateFrom = DateTime.Now.AddDays(-K_DAYS_TO_KEEP_DIALOGS).ToString("yyyy-MM-dd HH':'mm':'ss");
                        // IFNULL turns a missing FileID or FileSize into '' or 0, so the
                        // conversions below never meet DBNull for those columns. Joining UserInfo
                        // on roomid keeps only rows of the stored room.
                        cmd.CommandText = $@"SELECT e.ID, e.Message, e.Date, e.UserName, e.ServerID, e.Source, e.Type, IFNULL(e.FileID, '') as FileID, IFNULL(e.FileSize, 0) as FileSize " +
                                        $@"FROM Events e, UserInfo i " +
                                        $@"WHERE e.Type IN ('{K_DIALOG}', '{K_FILE}', '{K_BOT}', '{K_SNIPPET}', '{K_SYSTEM}') AND i.roomid = e.roomid " +
                                                                                                $@"AND e.Date >= '{dateFrom}' " +
                                        $@"ORDER BY e.Date DESC LIMIT @limit OFFSET @offset";
                        cmd.Parameters.Add(new SQLiteParameter("@limit", numRecords));
                        cmd.Parameters.Add(new SQLiteParameter("@offset", offset));
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                wiz_Message message = new wiz_Message();
                                message.localID = Convert.ToInt32(reader["ID"]);
                                message.conversationID = Convert.ToInt32(reader["ServerID"]); ;
                                message.message = reader["Message"].ToString();
                                message.message_date = reader["Date"].ToString();
                                // Date is read twice: once as the raw stored text, once as a
                                // DateTime that the provider parses from that text.
                                message._message_date = reader.GetDateTime(reader.GetOrdinal("Date"));
                                message.message_from = reader["UserName"].ToString();
                                // Any Source other than exactly 'me' marks the sender as an agent,
                                // matching how the insert methods write Source.
                                message.senderIsAgent = (reader["Source"].ToString() != "me");
                                message.fileId = reader["FileID"].ToString();
                                message.fileSize = Convert.ToInt64(reader["FileSize"]);
                                message.message_type = GetMessageType(reader["Type"].ToString());
                                // Inserting at index 0 reverses the descending query order, so the
                                // returned list ends with the newest message.
                                messages.Insert(0, message);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // On a failure partway through, the messages read so far are returned.
                Database.InsertEvent("Database.GetMessages: " + exc.Message, "wizard", "me", true);
            }
            return messages;
        }

        /// <summary>
        /// Returns E rows of the last 30 days, oldest first. Unlike GetMessages it joins UserInfo
        /// on user name instead of room, has no paging, and leaves ServerID, FileID and FileSize
        /// unset. A row appears only when its UserName equals a UserInfo username.
        /// </summary>
        public static List<wiz_Message> GetEvents()
        {
            List<wiz_Message> events = new List<wiz_Message>();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        string dateFrom = DateTime.Now.AddDays(-K_DAYS_TO_KEEP_EVENTS).ToString("yyyy-MM-dd HH':'mm':'ss");
                        cmd.CommandText = $@"SELECT e.ID, e.Message, e.Date, e.UserName, e.Source, e.Type " +
                                        $@"FROM Events e, UserInfo i " +
                                        $@"WHERE e.Type IN ('{K_EVENT}') AND i.username = e.username " +
                                                        $@"AND e.Date >= '{dateFrom}' " +
                                        $@"ORDER BY e.Date DESC";
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                wiz_Message item = new wiz_Message();
                                item.localID = Convert.ToInt32(reader["ID"]);
                                item.message = reader["Message"].ToString();
                                item.message_date = reader["Date"].ToString();
                                item._message_date = reader.GetDateTime(reader.GetOrdinal("Date"));
                                item.message_from = reader["UserName"].ToString();
                                item.senderIsAgent = (reader["Source"].ToString() != "me");
                                // Type here is always E, which GetMessageType(string) maps to
                                // Chat.
                                item.message_type = GetMessageType(reader["Type"].ToString());
                                events.Insert(0, item);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetEvents: " + exc.Message, "wizard", "me", true);
            }
            return events;
        }

        /// <summary>
        /// Reads one conversation row by local ID, limited to the conversation types and the stored
        /// room. A missing ID, another room, an E or U row, or an error all return a fresh
        /// wiz_Message with default fields, never null. FileSize is not loaded here.
        /// </summary>
        public static wiz_Message GetMessage(int localMessageId)
        {
            wiz_Message item = new wiz_Message();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = $@"SELECT e.ID, e.Message, e.serverID, e.Date, e.UserName, e.Source, e.Type, e.FileID FROM Events e, UserInfo i WHERE e.Type IN ('{K_DIALOG}', '{K_FILE}', '{K_BOT}', '{K_SNIPPET}', '{K_SYSTEM}') AND i.roomid = e.roomid AND e.ID = @messageId ORDER BY e.Date DESC ";

                        cmd.Parameters.Add(new SQLiteParameter("@messageId", localMessageId));
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            // The query matches a single ID; if it returned several rows, the last
                            // one read would win, because each pass overwrites the same object.
                            while (reader.Read())
                            {
                                item.localID = Convert.ToInt32(reader["ID"]);
                                item.conversationID = Convert.ToInt32(reader["ServerID"]); ;
                                item.message = reader["Message"].ToString();
                                item.message_date = reader["Date"].ToString();
                                item._message_date = reader.GetDateTime(reader.GetOrdinal("Date"));
                                item.message_from = reader["UserName"].ToString();
                                item.senderIsAgent = (reader["Source"].ToString() != "me");
                                item.fileId = reader["FileID"].ToString();
                                item.message_type = GetMessageType(reader["Type"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetMessage: " + exc.Message, "wizard", "me", true);
            }
            return item;
        }

        /// <summary>
        /// Deletes by local ID, whatever the type or room. IDs of 0 or below are rejected without a
        /// query. True only when a row was actually removed.
        /// </summary>
        public static bool DeleteMessage(int localMessageId)
        {
            bool result = false;
            if (localMessageId > 0)
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = "DELETE FROM Events WHERE ID = @localMessageId";
                            cmd.Parameters.Add(new SQLiteParameter("@localMessageId", localMessageId));
                            result = cmd.ExecuteNonQuery() > 0;
                        }
                    }
                }
                catch (Exception exc)
                {
                    Database.InsertEvent("Database.DeleteMessage: " + exc.Message, "wizard", "me", true);
                }
            }
            return result;
        }

        /// <summary>
        /// Works like GetMessage, but the row must match both the server ID and the local ID. A row
        /// whose ServerID changed since the caller read it is not found, and a default wiz_Message
        /// comes back.
        /// </summary>
        public static wiz_Message GetMessageByConversationId(int conversationID, int localID)
        {
            wiz_Message item = new wiz_Message();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = $@"SELECT e.ID, e.Message, e.serverID, e.Date, e.UserName, e.Source, e.Type, e.FileID FROM Events e, UserInfo i WHERE e.Type IN ('{K_DIALOG}', '{K_FILE}', '{K_BOT}', '{K_SNIPPET}', '{K_SYSTEM}') AND i.roomid = e.roomid AND e.serverid = @serverId AND e.id = @localid ORDER BY e.Date DESC ";

                        cmd.Parameters.Add(new SQLiteParameter("@serverId", conversationID));
                        cmd.Parameters.Add(new SQLiteParameter("@localid", localID));
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                item.localID = Convert.ToInt32(reader["ID"]);
                                item.conversationID = Convert.ToInt32(reader["ServerID"]); ;
                                item.message = reader["Message"].ToString();
                                item.message_date = reader["Date"].ToString();
                                item._message_date = reader.GetDateTime(reader.GetOrdinal("Date"));
                                item.message_from = reader["UserName"].ToString();
                                item.senderIsAgent = (reader["Source"].ToString() != "me");
                                item.fileId = reader["FileID"].ToString();
                                item.message_type = GetMessageType(reader["Type"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetMessageByConversationId: " + exc.Message, "wizard", "me", true);
            }
            return item;
        }

        /// <summary>
        /// Writes ServerID for the row with this local ID, whatever its type. A localId with no row
        /// changes nothing and is not reported.
        /// </summary>
        public static void UpdateMessageWithServerId(int localId, int serverId)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "UPDATE Events SET ServerID = @serverId WHERE ID = @localId";
                        cmd.Parameters.Add(new SQLiteParameter("@serverId", serverId));
                        cmd.Parameters.Add(new SQLiteParameter("@localId", localId));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.UpdateMessageWithServerId: " + exc.Message, "wizard", "me", true);
            }
        }

        /// <summary>
        /// Highest ServerID among the D, F, B and S rows of the stored room, or 0 when there are
        /// none. System rows (Y) do not count toward this maximum, though GetMessages returns them.
        /// </summary>
        public static int GetLastReceivedServerMessageID()
        {
            int lastId = 0;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "SELECT IFNULL(MAX(ServerID), 0) as lastId FROM Events e, UserInfo i WHERE Type IN ('" + Database.K_DIALOG + "', '" + Database.K_FILE + "', '" + Database.K_BOT + "', '" + Database.K_SNIPPET + "') AND i.roomid = e.roomid";
                        lastId = Convert.ToInt32(cmd.ExecuteScalar());
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetLastReceivedServerMessageID: " + exc.Message, "wizard", "me", true);
            }
            return lastId;
        }

        /// <summary>
        /// Logs an event naming the file, then stores the current local time under
        /// 'ocs_executed_date', which LastOCSExecution parses back.
        /// </summary>
        public static void RegisterOCSExecution(string fileName)
        {
            Database.InsertEvent("Database.RegisterOCSExecution: " + fileName, "wizard", "me");
            SaveParameter(new KeyValuePair<string, string>("ocs_executed_date", DateTime.Now.ToString("yyyy-MM-dd HH':'mm':'ss")));
        }

        /// <summary>
        /// A parameter that was never set reads as '', which DateTime.Parse rejects. The
        /// FormatException is logged and DateTime.MinValue is returned.
        /// </summary>
        public static DateTime LastOCSExecution()
        {
            DateTime result = DateTime.MinValue;
            try
            {
                result = DateTime.Parse(GetParameter("ocs_executed_date").Value);
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.LastOCSExecution: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Per-product key: 'entrypanel_date_' plus productId, lowercased by GetParameter. A
        /// missing or unparsable value is logged and gives DateTime.MinValue.
        /// </summary>
        public static DateTime LastEntryPanelDate(string productId)
        {
            DateTime result = DateTime.MinValue;
            try
            {
                result = DateTime.Parse(GetParameter("entrypanel_date_" + productId).Value);
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.LastEntryPanelDate: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// True only when the per-user parameter holds exactly 'Y'; a missing key reads as '' and
        /// gives false. Keys are lowercased on lookup, so user IDs that differ only in case share
        /// one setting.
        /// </summary>
        public static bool GetRecognizeCommandsParameter(string user_id)
        {
            bool result = false;
            try
            {
                result = GetParameter("recognizeCommands_" + user_id).Value == "Y";
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetRecognizeCommandsParameter: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Same rule as GetRecognizeCommandsParameter, under the 'recognizeSpeech_' prefix.
        /// </summary>
        public static bool GetRecognizeSpeechParameter(string user_id)
        {
            bool result = false;
            try
            {
                result = GetParameter("recognizeSpeech_" + user_id).Value == "Y";
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetRecognizeSpeechParameter: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Latest Date among the D, F, B and S rows of the stored room; MAX on the text picks the
        /// latest time because of the fixed date layout. With no such rows, IFNULL substitutes
        /// DateTime.MinValue formatted in the current culture, and the Parse below reads that back
        /// under the same culture as MinValue.
        /// </summary>
        public static DateTime GetLastChatInteraction()
        {
            DateTime result = DateTime.MinValue;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "SELECT IFNULL(MAX(Date), '" + result.ToString() + "') as lastInteractionDate FROM Events e, UserInfo i WHERE Type IN ('" + Database.K_DIALOG + "', '" + Database.K_FILE + "', '" + Database.K_BOT + "', '" + Database.K_SNIPPET + "') AND i.roomid = e.roomid";
                        result = DateTime.Parse(cmd.ExecuteScalar().ToString());
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetLastChatInteraction: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// True when the product's panel date or the last chat interaction is more than 3 days old.
        /// Both lookups fall back to DateTime.MinValue, so a product never shown, or a room without
        /// chat rows, gives true. Example: a panel shown 1 day ago and a last chat 4 days ago give
        /// true because of the OR.
        /// </summary>
        public static bool TimeToShowEntryPanel(string productId)
        {
            DateTime panelDate = Database.LastEntryPanelDate(productId);
            DateTime lastInteractionDate = Database.GetLastChatInteraction();
            return ((panelDate.AddDays(3) < DateTime.Now) || (lastInteractionDate.AddDays(3) < DateTime.Now));
        }

        /// <summary>
        /// Unlike RegisterOCSExecution, no event row is written; only 'nmap_executed_date' is
        /// saved.
        /// </summary>
        public static void RegisterNMAPExecution()
        {
            SaveParameter(new KeyValuePair<string, string>("nmap_executed_date", DateTime.Now.ToString("yyyy-MM-dd HH':'mm':'ss")));
        }

        /// <summary>
        /// Same fallback as LastOCSExecution: a missing or unparsable value is logged and gives
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime LastNMAPExecution()
        {
            DateTime result = DateTime.MinValue;
            try
            {
                result = DateTime.Parse(GetParameter("nmap_executed_date").Value);
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.LastNMAPExecution: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Reads version from the first UserInfo row. '0' is returned when the table is empty or
        /// the read fails, and RegisterUpdate treats '0' as no previous version.
        /// </summary>
        public static string GetWizardVersion()
        {
            string version = "0";
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "SELECT IFNULL(version, 0) as wzrdVersion FROM UserInfo";
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                version = reader.GetString(reader.GetOrdinal("wzrdVersion"));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetWizardVersion: " + exc.Message, "wizard", "me", true);
            }
            return version;
        }

        /// <summary>
        /// Trim runs before the try, so a null version throws to the caller. A blank version is
        /// ignored and gives false. Otherwise every UserInfo row gets the value, and true means at
        /// least one row was updated, so an empty table gives false.
        /// </summary>
        private static bool SetWizardVersion(string version)
        {
            bool result = false;
            version = version.Trim();
            if (!String.IsNullOrWhiteSpace(version))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = "UPDATE UserInfo SET version = @version";
                            cmd.Parameters.Add(new SQLiteParameter("@version", version));
                            result = cmd.ExecuteNonQuery() > 0;
                        }
                    }
                }
                catch (Exception exc)
                {
                    Database.InsertEvent("Database.SetWizardVersion: " + exc.Message, "wizard", "me", true);
                }
            }
            return result;
        }

        /// <summary>
        /// Stores the new version, then logs a U row unless the old version is '0', the value
        /// GetWizardVersion returns when none is stored. The U row is written whatever
        /// SetWizardVersion returned. oldVersion must not be null, since Equals is called on it.
        /// </summary>
        public static void RegisterUpdate(string oldVersion, string newVersion)
        {
            Database.SetWizardVersion(newVersion);
            if (!oldVersion.Equals("0"))
            {
                Database.InsertUpdateEvent("Update from: " + oldVersion + " to " + newVersion);
            }
        }

        /// <summary>
        /// Date of the U row with the highest ID, i.e. the most recently inserted update record, or
        /// MinValue when there is none. Because the order is by ID and not by Date, the last
        /// inserted row wins even if the clock was set back.
        /// </summary>
        public static DateTime GetDateTimeFromLastUpdate()
        {
            DateTime update = DateTime.MinValue;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = $@"SELECT Date FROM Events
                                                WHERE Type = '{K_UPDATE}'
                                                ORDER BY ID DESC LIMIT 1";
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                update = reader.GetDateTime(reader.GetOrdinal("Date"));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetDateTimeFromLastUpdate: " + exc.Message, "wizard", "me", true);
            }
            return update;
        }

        /// <summary>
        /// Deletes rows of one type dated at or before UntilDate, limited to the stored room or to
        /// rows whose roomid is NULL or 0. InsertEvent writes no roomid, so its rows fall under
        /// that second branch unless the schema gives another default. DATETIME() normalises both
        /// sides, so dialog dates with hundredths compare correctly against a seconds cutoff.
        /// </summary>
        private static bool CleanEntries(string type, DateTime UntilDate)
        {
            bool result = true;
            try
            {
                string date = UntilDate.ToString("yyyy-MM-dd HH':'mm':'ss");
                Database.ExecuteNonQuery($@"  DELETE FROM Events 
                                    WHERE Type = '{type}' 
                                    AND DATETIME(Date) <= DATETIME('{date}')
                                    AND (roomid = (SELECT roomid FROM UserInfo) OR IFNULL(roomid, 0) = 0)");
            }
            catch (Exception exc)
            {
                result = false;
                Database.InsertEvent("Database.CleanEntries: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// One cutoff is computed once and shared by all five deletes. The &amp;&amp; chain
        /// short-circuits: once one delete reports false, the remaining types are not cleaned in
        /// this call.
        /// </summary>
        private static bool CleanDialogs()
        {
            DateTime dateFrom = DateTime.Now.AddDays(-K_DAYS_TO_KEEP_DIALOGS);
            return CleanEntries(K_DIALOG, dateFrom) && CleanEntries(K_FILE, dateFrom) && CleanEntries(K_BOT, dateFrom) && CleanEntries(K_SNIPPET, dateFrom) && CleanEntries(K_SYSTEM, dateFrom);
        }

        /// <summary>
        /// Uses the 30-day event window, the same one GetEvents applies when reading.
        /// </summary>
        private static bool CleanEvents()
        {
            DateTime dateFrom = DateTime.Now.AddDays(-K_DAYS_TO_KEEP_EVENTS);
            return CleanEntries(K_EVENT, dateFrom);
        }

        /// <summary>
        /// Removes notification headers older than 30 days together with their detail rows. Details
        /// go first and are selected through their headers' times; with the headers deleted first,
        /// nothing would be left to match the details by. Both deletes run on the connection
        /// between BeginTransaction and Commit, and any error is swallowed without logging.
        /// </summary>
        private static void CleanNotifications()
        {
            try
            {
                DateTime dateFrom = DateTime.Now.AddDays(-K_DAYS_TO_KEEP_NOTIFICATIONS);
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = $@"DELETE FROM srvlogs_dt WHERE hd_id IN   
                                                ( SELECT id FROM srvlogs_hd hd WHERE hd.time <= @time )";
                            // Compared as text; SaveNotification writes header times with the same
                            // 'yyyy-MM-dd HH:mm:ss' pattern.
                            cmd.Parameters.Add(new SQLiteParameter("@time", dateFrom.ToString("yyyy-MM-dd HH:mm:ss")));
                            cmd.ExecuteNonQuery();
                            cmd.CommandText = $@"DELETE FROM srvlogs_hd WHERE time <= @time";
                            cmd.Parameters.Add(new SQLiteParameter("@time", dateFrom.ToString("yyyy-MM-dd HH:mm:ss")));
                            cmd.ExecuteNonQuery();
                        }
                        transaction.Commit();
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Rebuilds the database file to release the space freed by the deletes. It runs last in
        /// Clean, so all deletions are done before it.
        /// </summary>
        private static bool Vacuum()
        {
            bool result = true;
            try
            {
                Database.ExecuteNonQuery("VACUUM");
            }
            catch (Exception exc)
            {
                result = false;
                Database.InsertEvent("Database.Vacuum: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Runs dialogs, events and notifications first, then VACUUM. Return values are ignored, so
        /// a failed step does not stop the steps after it.
        /// </summary>
        public static void Clean()
        {
            Database.CleanDialogs();
            Database.CleanEvents();
            Database.CleanNotifications();
            Database.Vacuum();
        }

        /// <summary>
        /// Writes the whole login profile into UserInfo, treated here as a single-row table. When
        /// any row exists, the UPDATE has no WHERE clause and overwrites every row; otherwise one
        /// row is inserted. Flags are stored as 'Y'/'N', which LoadUserInfo reads back.
        /// </summary>
        public static void UpdateUserInfo(string username, string productID, string productName, string password, string userID, int roomID, string name, bool showWelcome, bool stayConnected, string sProductType, string clientId, string clientName, string language)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    string bShowWelcome = (showWelcome == true) ? "Y" : "N";
                    string bStayConnected = (stayConnected == true) ? "Y" : "N";
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        // The existence check uses its own connection and returns false on its own
                        // errors too, which sends this call to the INSERT branch.
                        if (Database.UserEntryAlreadyExists())
                            cmd.CommandText = @"UPDATE UserInfo SET username = @username, 
                                            password = @password, 
                                            productid = @productid, 
                                            productname = @productname, 
                                            roomid = @roomid, 
                                            userid = @userid, 
                                            clientid = @clientid, 
                                            clientname = @clientname,
                                            name = @name, 
                                            showWelcome = @sShowWelcome, 
                                            stayconnected = @sStayConnected,
                                            producttype = @productType,
                                            language = @language";
                        else
                            cmd.CommandText = @"INSERT INTO UserInfo 
                                            (username, password, productid, productname, roomid, userid, name, showWelcome, stayconnected, producttype, clientid, clientname, language) 
                                            VALUES 
                                            (@username, @password, @productid, @productname, @roomid, @userid, @name, @sShowWelcome, @sStayConnected, @productType, @clientid, @clientname, @language)";
                        // Both statements use the same parameter names, so one set of bindings
                        // serves whichever text was chosen.
                        cmd.Parameters.Add(new SQLiteParameter("@username", username));
                        cmd.Parameters.Add(new SQLiteParameter("@password", password));
                        cmd.Parameters.Add(new SQLiteParameter("@productid", productID));
                        cmd.Parameters.Add(new SQLiteParameter("@productname", productName));
                        cmd.Parameters.Add(new SQLiteParameter("@roomid", roomID));
                        cmd.Parameters.Add(new SQLiteParameter("@userid", userID));
                        cmd.Parameters.Add(new SQLiteParameter("@name", name));
                        cmd.Parameters.Add(new SQLiteParameter("@sShowWelcome", bShowWelcome));
                        cmd.Parameters.Add(new SQLiteParameter("@sStayConnected", bStayConnected));
                        cmd.Parameters.Add(new SQLiteParameter("@productType", sProductType));
                        cmd.Parameters.Add(new SQLiteParameter("@clientid", clientId));
                        cmd.Parameters.Add(new SQLiteParameter("@clientname", clientName));
                        cmd.Parameters.Add(new SQLiteParameter("@language", language));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.UpdateUserInfo: " + exc.Message, "wizard", "me", true);
            }
        }

        /// <summary>
        /// True when UserInfo has at least one row. A failed count is logged and reported as false.
        /// </summary>
        private static bool UserEntryAlreadyExists()
        {
            bool result = false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "SELECT COUNT(*) FROM UserInfo";
                        result = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.UserEntryAlreadyExists: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Resets the profile to one placeholder row with name 'Undefined' and showWelcome 'Y'.
        /// Afterwards UserEntryAlreadyExists is true, so the next UpdateUserInfo overwrites that
        /// row instead of adding one.
        /// </summary>
        public static void CleanUserInfo()
        {
            Database.ExecuteNonQuery("DELETE FROM UserInfo");
            Database.ExecuteNonQuery("INSERT INTO UserInfo (name, showWelcome) VALUES (\"Undefined\", \"Y\")");
        }

        /// <summary>
        /// Changes only the welcome flag, on every UserInfo row. With an empty table nothing
        /// changes and no error is raised.
        /// </summary>
        public static void UpdateShowWelcome(bool showWelcome)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "UPDATE UserInfo SET showWelcome = @showWelcome";
                        // Stored as "Y"/"N", as UpdateUserInfo does; LoadUserInfo reads "Y" only.
                        cmd.Parameters.Add(new SQLiteParameter("@showWelcome", showWelcome ? "Y" : "N"));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.UpdateShowWelcome: " + exc.Message, "wizard", "me", true);
            }
        }

        /// <summary>
        /// Returns the culture named in UserInfo.cultureid. defCulture is kept when the column is
        /// empty or NULL (DBNull reads as ''), when the table is empty, or when the name is not a
        /// known culture, in which case the exception is logged. With several rows, the last one
        /// read decides.
        /// </summary>
        public static CultureInfo GetUserCulture(CultureInfo defCulture)
        {
            CultureInfo info = defCulture;
            string code = string.Empty;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "SELECT cultureid FROM UserInfo";
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                code = reader["cultureid"].ToString();
                            }
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(code))
                {
                    info = CultureInfo.GetCultureInfo(code);
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetUserCulture: " + exc.Message, "wizard", "me", true);
            }
            return info;
        }

        /// <summary>
        /// Same pattern for the language column, with 'en' as the default. An empty table keeps
        /// 'en', and a blank or NULL stored value is replaced by 'en' after reading.
        /// </summary>
        public static string GetUserLanguage()
        {
            string lang = "en";
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "SELECT language FROM UserInfo";
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                lang = reader["language"].ToString();
                            }
                        }
                    }
                }
                if (String.IsNullOrWhiteSpace(lang))
                {
                    lang = "en";
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetUserLanguage: " + exc.Message, "wizard", "me", true);
            }
            return lang;
        }

        /// <summary>
        /// Stores culture.ToString(), which is the culture name such as 'fr-FR' that GetUserCulture
        /// hands to CultureInfo.GetCultureInfo. A null culture throws inside the try and is logged.
        /// </summary>
        public static bool SetUserCulture(CultureInfo culture)
        {
            bool result = false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "UPDATE UserInfo SET cultureid = @cultureid";
                        cmd.Parameters.Add(new SQLiteParameter("@cultureid", culture.ToString()));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.SetUserCulture: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Updates every UserInfo row; with an empty table nothing changes.
        /// </summary>
        public static bool SetUserLanguage(string language)
        {
            bool result = false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "UPDATE UserInfo SET language = @language";
                        cmd.Parameters.Add(new SQLiteParameter("@language", language));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.SetUserLanguage: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Copies the first UserInfo row into the ref arguments. With no row, or on any error, the
        /// arguments keep the values the caller passed, and errors are not logged. Fields are
        /// assigned one by one, so a failure on a later column leaves the earlier arguments already
        /// overwritten.
        /// </summary>
        public static void LoadUserInfo(ref string username, ref string productID, ref string productName, ref string password, ref string clientID, ref string clientName, ref int roomID, ref string name, ref bool showWelcome, ref bool stayConnected, ref string productType, ref string userID, ref string deviceId, ref string language)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "SELECT * FROM UserInfo LIMIT 1";
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                username = reader["username"].ToString();
                                password = reader["password"].ToString();
                                productID = reader["productid"].ToString();
                                productName = reader["productname"].ToString();
                                productType = reader["producttype"].ToString();
                                // NULL reads as '' through DBNull.ToString, and the blank check
                                // turns that into '0' before conversion. showWelcome and
                                // stayConnected are true only for exactly 'Y'.
                                roomID = Convert.ToInt32(String.IsNullOrWhiteSpace(reader["roomid"].ToString()) ? "0" : reader["roomid"].ToString());
                                clientID = reader["clientid"].ToString();
                                clientName = reader["clientname"].ToString();
                                userID = reader["userid"].ToString();
                                name = reader["name"].ToString();
                                showWelcome = (reader["showWelcome"].ToString() == "Y") ? true : false;
                                stayConnected = (reader["stayConnected"].ToString() == "Y") ? true : false;
                                deviceId = reader["deviceid"].ToString();
                                language = reader["language"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                string excMsg = exc.Message;
            }
        }

        /// <summary>
        /// Upserts one key/value pair in Parameters. The key is trimmed and lowercased, so
        /// 'DeviceFriendlyName' and ' devicefriendlyname ' name the same entry, and GetParameter
        /// normalises the same way. The delete and the insert share a transaction, so a failed
        /// insert brings back the old value through the rollback. Blank keys are ignored and every
        /// failure is swallowed.
        /// </summary>
        public static void SaveParameter(KeyValuePair<string, string> param)
        {
            if (!String.IsNullOrWhiteSpace(param.Key))
            {
                string _code = param.Key.Trim().ToLower();
                string _param = param.Value;
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                    {
                        conn.Open();
                        using (SQLiteTransaction transaction = conn.BeginTransaction())
                        {
                            try
                            {
                                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                                {
                                    cmd.Transaction = transaction;
                                    cmd.CommandText = "DELETE FROM Parameters WHERE code = @code";
                                    cmd.Parameters.Add(new SQLiteParameter("@code", _code));
                                    cmd.ExecuteNonQuery();

                                    cmd.CommandText = "INSERT INTO Parameters (code, value) VALUES (@code, @value)";
                                    cmd.Parameters.Add(new SQLiteParameter("@code", _code));
                                    // A null value is bound as NULL, which GetParameter reads back
                                    // as ''.
                                    cmd.Parameters.Add(new SQLiteParameter("@value", _param));
                                    cmd.ExecuteNonQuery();
                                }
                                transaction.Commit();
                            }
                            catch (Exception)
                            {
                                transaction.Rollback();
                            }
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Returns the stored (code, value) pair with the lowercased key. ('', '') is returned when
        /// the code is blank, not found or the read fails. Callers take .Value directly, so a
        /// missing entry and an empty value look the same.
        /// </summary>
        public static KeyValuePair<string, string> GetParameter(string paramCode)
        {
            KeyValuePair<string, string> result = new KeyValuePair<string, string>("", "");
            if (!String.IsNullOrWhiteSpace(paramCode))
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = "SELECT code, value FROM Parameters WHERE code = @code";
                            cmd.Parameters.Add(new SQLiteParameter("@code", paramCode.Trim().ToLower()));
                            using (SQLiteDataReader reader = cmd.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    result = new KeyValuePair<string, string>(reader["code"].ToString(), reader["value"].ToString());
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    Database.InsertEvent("Database.GetParameter: " + exc.Message, "wizard", "me", true);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a WebProxy from the proxy_* parameters. Without both an address and a port, no
        /// Address is set. Bypass on local is on only when stored as 'Y'. Example: address 'host'
        /// and port '8080' give an http URI for host on port 8080. A non-numeric port throws in
        /// Convert.ToInt32; the error is logged and the proxy is returned without an address.
        /// </summary>
        public static WebProxy GetProxyFromSettings()
        {
            WebProxy proxy = new WebProxy();
            proxy.UseDefaultCredentials = true;
            try
            {
                string address = Database.GetParameter("proxy_address").Value;
                string port = Database.GetParameter("proxy_port").Value;
                string username = Database.GetParameter("proxy_username").Value;
                string password = Database.GetParameter("proxy_password").Value;
                string domain = Database.GetParameter("proxy_domain").Value;
                bool bypass = (Database.GetParameter("proxy_bypassOnLocal").Value == "Y");

                if (!String.IsNullOrWhiteSpace(address) && !String.IsNullOrWhiteSpace(port))
                {
                    UriBuilder uri = new UriBuilder();
                    uri.Host = address;
                    uri.Port = Convert.ToInt32(port);
                    proxy.Address = uri.Uri;
                    proxy.BypassProxyOnLocal = bypass;
                    if (!String.IsNullOrWhiteSpace(username) && !String.IsNullOrWhiteSpace(password))
                    {
                        proxy.UseDefaultCredentials = false;
                        // Default credentials are replaced only when both user name and password
                        // are stored. The stored password goes through Security.Decrypt first;
                        // SaveProxySettings stores its encPassword argument as given.
                        proxy.Credentials = new NetworkCredential(username, Security.Decrypt(password), domain);
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetProxyFromSettings: " + exc.Message, "wizard", "me", true);
            }
            return proxy;
        }

        /// <summary>
        /// Writes six separate parameters, each in its own SaveParameter transaction, so a failure
        /// in one does not undo the others. The bypass key is lowercased on save, which matches
        /// GetParameter's lookup.
        /// </summary>
        public static void SaveProxySettings(string address, string port, string username, string encPassword, string domain, bool bypass = true)
        {
            Database.SaveParameter(new KeyValuePair<string, string>("proxy_address", address));
            Database.SaveParameter(new KeyValuePair<string, string>("proxy_port", port));
            Database.SaveParameter(new KeyValuePair<string, string>("proxy_username", username));
            Database.SaveParameter(new KeyValuePair<string, string>("proxy_password", encPassword));
            Database.SaveParameter(new KeyValuePair<string, string>("proxy_domain", domain));
            Database.SaveParameter(new KeyValuePair<string, string>("proxy_bypassOnLocal", (bypass) ? "Y" : "N"));
        }

        /// <summary>
        /// Blanks the address, port, credentials and domain. The bypass flag takes its default and
        /// is stored as 'Y'. With the address empty, GetProxyFromSettings returns a proxy without
        /// an Address.
        /// </summary>
        public static void CleanProxySettings()
        {
            Database.SaveProxySettings("", "", "", "", "");
        }

        /// <summary>
        /// Reads the 'languages' parameter as Base64 text of a BinaryFormatter payload and
        /// deserialises it through LanguagesBinder. A missing parameter gives an empty dictionary.
        /// Bad Base64, a rejected type or a corrupt stream is logged, and the empty dictionary is
        /// returned. An allowed payload that is not a Dictionary&lt;string, string&gt;, such as a
        /// bare string, makes the as-cast yield null, and null is returned.
        /// </summary>
        public static Dictionary<string, string> GetLanguages()
        {
            Dictionary<string, string> languages = new Dictionary<string, string>();
            try
            {
                KeyValuePair<string, string> langs = GetParameter("languages");
                if (!String.IsNullOrWhiteSpace(langs.Value))
                {
                    MemoryStream mem = new MemoryStream(Convert.FromBase64String(langs.Value));
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Binder = new LanguagesBinder();
                    languages = bf.Deserialize(mem) as Dictionary<string, string>;
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetLanguages: " + exc.Message, "wizard", "me", true);
            }
            return languages;
        }

        /// <summary>
        /// Returns the three admin_* parameters as stored, each '' when absent. Unlike the proxy
        /// password, no decryption happens here.
        /// </summary>
        public static void GetAdministratorSettings(out string user, out string domain, out string password)
        {
            user = Database.GetParameter("admin_user").Value;
            domain = Database.GetParameter("admin_domain").Value;
            password = Database.GetParameter("admin_passwd").Value;
        }

        /// <summary>
        /// Stores the three values as given, each through its own SaveParameter call.
        /// </summary>
        public static void SaveAdministratorSettings(string user, string domain, string password)
        {
            Database.SaveParameter(new KeyValuePair<string, string>("admin_user", user));
            Database.SaveParameter(new KeyValuePair<string, string>("admin_domain", domain));
            Database.SaveParameter(new KeyValuePair<string, string>("admin_passwd", password));
        }

        /// <summary>
        /// Overwrites the three keys with empty strings instead of deleting them; reads return ''
        /// in both cases.
        /// </summary>
        public static void CleanAdministratorSettings()
        {
            Database.SaveAdministratorSettings("", "", "");
        }

        /// <summary>
        /// Marks which button of a stored bot card was chosen. For each hero, video or audio card
        /// attachment, every button is disabled, and only buttons whose GetHashCode equals
        /// selectedAction's get Selected = true. The changed activity is then written back over the
        /// same row. Attachments of other content types stay unchanged. A null selectedAction
        /// throws inside the try and is logged.
        /// </summary>
        public static bool UpdateBotMessage(int conversationID, int localID, CardAction selectedAction)
        {
            bool result = false;
            MessageActivity messageToUpdate = GetMessageActivityFromDB(conversationID, localID);
            // An activity without attachments, or a null one, returns false without writing
            // anything.
            if (messageToUpdate != null && messageToUpdate.Attachments?.Count > 0)
            {
                try
                {
                    foreach (var attachment in messageToUpdate.Attachments)
                    {
                        string contentType = attachment.ContentType;
                        switch (contentType)
                        {
                            case HeroCard.ContentType:
                                // The attachment content is turned back into JSON text and
                                // deserialised into the concrete card type, so its Buttons can be
                                // edited as typed objects.
                                var heroCard = JsonConvert.DeserializeObject<HeroCard>(attachment.Content.ToString());
                                foreach (CardAction action in heroCard.Buttons)
                                {
                                    int hashCode = action.GetHashCode();
                                    action.Selected = (hashCode.Equals(selectedAction.GetHashCode()));
                                    action.Enabled = false;
                                }
                                // The typed card replaces the raw content, so the later
                                // SerializeObject writes the changed Selected and Enabled values.
                                attachment.Content = heroCard;
                                break;
                            case VideoCard.ContentType:
                                var videoCard = JsonConvert.DeserializeObject<VideoCard>(attachment.Content.ToString());
                                foreach (CardAction action in videoCard.Buttons)
                                {
                                    int hashCode = action.GetHashCode();
                                    action.Selected = (hashCode.Equals(selectedAction.GetHashCode()));
                                    action.Enabled = false;
                                }
                                attachment.Content = videoCard;
                                break;
                            case AudioCard.ContentType:
                                var audioCard = JsonConvert.DeserializeObject<AudioCard>(attachment.Content.ToString());
                                foreach (CardAction action in audioCard.Buttons)
                                {
                                    int hashCode = action.GetHashCode();
                                    action.Selected = (hashCode.Equals(selectedAction.GetHashCode()));
                                    action.Enabled = false;
                                }
                                attachment.Content = audioCard;
                                break;
                            default:
                                break;
                        }
                    }
                    // A single UPDATE writes all changed attachments at once; the result shows
                    // whether that row was found.
                    result = UpdateBotMessageInDB(conversationID, localID, messageToUpdate);
                }
                catch (Exception exc)
                {
                    Database.InsertEvent("Database.UpdateBotMessage: " + exc.Message, "wizard", "me", true);
                }
            }
            return result;
        }

        /// <summary>
        /// Loads a B row of the stored room that matches both the server ID and the local ID, and
        /// deserialises its Message text as MessageActivity JSON. No match, or a logged failure,
        /// gives a new empty MessageActivity.
        /// </summary>
        public static MessageActivity GetMessageActivityFromDB(int conversationID, int localID)
        {
            MessageActivity result = new MessageActivity();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "SELECT * FROM Events e, UserInfo i WHERE e.Type IN ('" + Database.K_BOT + "') AND i.roomid = e.roomid AND e.serverid = @conversationID AND e.ID = @localID";
                        cmd.Parameters.Add(new SQLiteParameter("@conversationID", conversationID));
                        cmd.Parameters.Add(new SQLiteParameter("@localID", localID));
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                result = JsonConvert.DeserializeObject<MessageActivity>(reader["Message"].ToString());                                
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.GetMessageActivityFromDB: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Replaces the Message text of the row found by server ID and local ID with the activity
        /// serialised to JSON, with no type or room filter. True only when a row matched.
        /// </summary>
        private static bool UpdateBotMessageInDB(int conversationID, int localID, MessageActivity messageToUpdate)
        {
            bool result = false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        string message = JsonConvert.SerializeObject(messageToUpdate);
                        cmd.CommandText = "UPDATE Events SET Message = @message WHERE serverid = @serverid AND id = @localid";
                        cmd.Parameters.Add(new SQLiteParameter("@message", message));
                        cmd.Parameters.Add(new SQLiteParameter("@serverid", conversationID));
                        cmd.Parameters.Add(new SQLiteParameter("@localid", localID));
                        result = cmd.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.UpdateBotMessageInDB: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Returns '' when no name was saved. GetParameter already handles its own errors, so this
        /// catch covers only the rest of the call.
        /// </summary>
        public static string GetDeviceFriendlyName()
        {
            string deviceFriendlyName = string.Empty;
            try
            {
                deviceFriendlyName = GetParameter(Database.DEVICE_FRIENDLY_NAME_CODE).Value;
            }
            catch (Exception exc)
            {
                Database.InsertEvent("GetDeviceFriendlyName: " + exc.Message, "wizard", "me", true);
            }
            return deviceFriendlyName;
        }

        /// <summary>
        /// Blank names are ignored, so a saved name cannot be cleared through this method.
        /// </summary>
        public static void SetDeviceFriendlyName(string deviceFriendlyName)
        {
            if (!String.IsNullOrWhiteSpace(deviceFriendlyName))
            {
                try
                {
                    SaveParameter(new KeyValuePair<string, string>(Database.DEVICE_FRIENDLY_NAME_CODE, deviceFriendlyName));
                }
                catch (Exception exc)
                {
                    Database.InsertEvent("SetDeviceFriendlyName: " + exc.Message, "wizard", "me", true);
                }
            }
        }

        /// <summary>
        /// Stores the value from Misc.GetDeviceUniqueID into UserInfo. When the table has rows,
        /// every row is updated; otherwise a row holding only deviceid is inserted. True when a row
        /// was written.
        /// </summary>
        public static bool UpdateDeviceId()
        {
            bool result = false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "SELECT COUNT(*) as count FROM UserInfo";
                        if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
                        {
                            cmd.CommandText = "UPDATE UserInfo SET deviceid = @deviceid";
                        }
                        else
                        {
                            cmd.CommandText = "INSERT INTO UserInfo (deviceid) VALUES (@deviceid) ";
                        }
                        cmd.Parameters.Add(new SQLiteParameter("@deviceid", Misc.GetDeviceUniqueID()));
                        result = cmd.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("DataBaseInterface.UpdateDeviceId: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Reads clientid from the first UserInfo row as an integer. IFNULL maps NULL to '0', and
        /// SQLite's CAST keeps the leading integer part of the text or gives 0 when there is none.
        /// A missing or non-numeric ID therefore reads as 0, and an empty table also gives 0.
        /// </summary>
        public static int GetClientId()
        {
            int clientId = 0;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "SELECT CAST(IFNULL(clientid, '0') AS INT) as clientid FROM UserInfo";
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                clientId = reader.GetInt32(reader.GetOrdinal("clientid"));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("DataBaseInterface.GetClientId: " + exc.Message, "wizard", "me", true);
            }
            return clientId;
        }

        /// <summary>
        /// Same conversion as GetClientId, applied to userid.
        /// </summary>
        public static int GetUserId()
        {
            int userId = 0;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "SELECT CAST(IFNULL(userid, '0') AS INT) as userid FROM UserInfo";
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                userId = reader.GetInt32(reader.GetOrdinal("userid"));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("DataBaseInterface.GetUserId: " + exc.Message, "wizard", "me", true);
            }
            return userId;
        }

        /// <summary>
        /// Reads srvcversion from the first UserInfo row. Unlike GetWizardVersion, the result with
        /// no row is '' rather than '0'.
        /// </summary>
        public static string GetServiceVersion()
        {
            string version = string.Empty;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "SELECT IFNULL(srvcversion, 0) as srvcVersion FROM UserInfo";
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                version = reader.GetString(reader.GetOrdinal("srvcVersion"));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("DataBaseInterface.GetServiceVersion: " + exc.Message, "wizard", "me", true);
            }
            return version;
        }

        /// <summary>
        /// Uses the same count-then-write pattern as UpdateDeviceId: every row is updated, or a row
        /// holding only srvcversion is inserted into an empty table.
        /// </summary>
        public static bool SetServiceVersion(string version)
        {
            bool result = false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "SELECT COUNT(*) as count FROM UserInfo";
                        if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
                        {
                            cmd.CommandText = "UPDATE UserInfo SET srvcversion = @version";
                        }
                        else
                        {
                            cmd.CommandText = "INSERT INTO UserInfo (srvcversion) VALUES (@version) ";
                        }
                        cmd.Parameters.Add(new SQLiteParameter("@version", version));
                        result = cmd.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("DataBaseInterface.SetServiceVersion: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Loads all thresholds of one type, keyed by id. A stored version 0 is reported as 1, and
        /// a NULL active_user or notify as 1 (true). Type is set from the argument instead of being
        /// read back from the row.
        /// </summary>
        public static Dictionary<int, wiz_Threshold> GetThresholds(wiz_ThresholdType type)
        {
            Dictionary<int, wiz_Threshold> thresholds = new Dictionary<int, wiz_Threshold>();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = @"SELECT id, name, definition, inverse, CASE 
                                                                                        WHEN version=0 
                                                                                        THEN 1
                                                                                        ELSE version 
                                                                                    END as version, 
                                                                                    active, IFNULL(active_user, 1) AS active_user,
                                                                                    IFNULL(notify, 1) AS notify
                                            FROM srvconfig_thresholds
                                            WHERE type = @type";

                        cmd.Parameters.Add(new SQLiteParameter("@type", type));
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                wiz_Threshold item = new wiz_Threshold();
                                item.Id = reader.GetInt32(reader.GetOrdinal("id"));
                                item.Type = type;
                                item.Name = reader["name"].ToString();
                                item.Definition = reader["definition"].ToString();
                                item.Inverse = reader["inverse"].ToString();
                                item.Version = (wiz_ThresholdVersion)reader.GetInt32(reader.GetOrdinal("version"));
                                item.Active = reader.GetBoolean(reader.GetOrdinal("active"));
                                item.ActiveUser = reader.GetBoolean(reader.GetOrdinal("active_user"));
                                item.Notify = reader.GetBoolean(reader.GetOrdinal("notify"));
                                thresholds.Add(item.Id, item);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("GetThresholds: " + exc.Message, "wizard", "me", true);
            }
            return thresholds;
        }

        /// <summary>
        /// Loads one threshold by id and reads its type from the row, with the same version,
        /// active_user and notify defaults as GetThresholds. No match, or a logged error, returns a
        /// new wiz_Threshold with default fields.
        /// </summary>
        public static wiz_Threshold GetThreshold(int id)
        {
            wiz_Threshold item = new wiz_Threshold();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = @"SELECT id, type, name, definition, inverse, CASE 
                                                                                            WHEN version=0 
                                                                                            THEN 1
                                                                                            ELSE version 
                                                                                        END as version, active, 
                                                                                        IFNULL(active_user, 1) AS active_user,
                                                                                        IFNULL(notify, 1) AS notify
                                            FROM srvconfig_thresholds
                                            WHERE id = @id";

                        cmd.Parameters.Add(new SQLiteParameter("@id", id));
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                item.Id = reader.GetInt32(reader.GetOrdinal("id"));
                                item.Type = (wiz_ThresholdType)reader.GetInt32(reader.GetOrdinal("type"));
                                item.Name = reader["name"].ToString();
                                item.Definition = reader["definition"].ToString();
                                item.Inverse = reader["inverse"].ToString();
                                item.Version = (wiz_ThresholdVersion)reader.GetInt32(reader.GetOrdinal("version"));
                                item.Active = reader.GetBoolean(reader.GetOrdinal("active"));
                                item.ActiveUser = reader.GetBoolean(reader.GetOrdinal("active_user"));
                                item.Notify = reader.GetBoolean(reader.GetOrdinal("notify"));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("GetThreshold: " + exc.Message, "wizard", "me", true);
            }
            return item;
        }

        /// <summary>
        /// Counts rows with this id. Ids of 0 or below are rejected before any query.
        /// </summary>
        public static bool ThresholdExists(int id)
        {
            bool result = false;
            if (id > 0)
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = "SELECT COUNT(*) AS count FROM srvconfig_thresholds WHERE id = @id";
                            cmd.Parameters.Add(new SQLiteParameter("@id", id));
                            cmd.ExecuteScalar();

                            result = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                        }
                    }
                }
                catch (Exception exc)
                {
                    Database.InsertEvent("ThresholdExists: " + exc.Message, "wizard", "me", true);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a collector from the threshold only when its type is performanceCounter; for any
        /// other type the parameterless wiz_Collector is returned.
        /// </summary>
        public static wiz_Collector GetDataCollector(int id)
        {
            wiz_Collector collector = new wiz_Collector();
            try
            {
                wiz_Threshold threshold = GetThreshold(id);
                if (threshold.Type == wiz_ThresholdType.performanceCounter)
                {
                    collector = new wiz_Collector(threshold);
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("GetDataCollector: " + exc.Message, "wizard", "me", true);
            }
            return collector;
        }

        /// <summary>
        /// Upsert by id: existing ids are updated and new ones are inserted with the given id. A
        /// null threshold, or an id of 0 or below, is refused with false. The existence check and
        /// the write use separate connections.
        /// </summary>
        public static bool SaveThreshold(wiz_Threshold threshold)
        {
            bool result = false;
            if (threshold != null && threshold.Id > 0)
            {
                if (Database.ThresholdExists(threshold.Id))
                {
                    result = UpdateThreshold(threshold);
                }
                else
                {
                    result = InsertThreshold(threshold);
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts the caller's id and the seven listed columns only. active_user and notify are
        /// left to the schema, and the readers report NULL in those columns as true.
        /// </summary>
        private static bool InsertThreshold(wiz_Threshold threshold)
        {
            bool result = false;
            if (threshold != null)
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = "INSERT INTO srvconfig_thresholds(id, type, name, definition, inverse, version, active) VALUES(@id, @type, @name, @definition, @inverse, @version, @active)";
                            cmd.Parameters.Add(new SQLiteParameter("@id", threshold.Id));
                            cmd.Parameters.Add(new SQLiteParameter("@type", threshold.Type));
                            cmd.Parameters.Add(new SQLiteParameter("@name", threshold.Name));
                            cmd.Parameters.Add(new SQLiteParameter("@definition", threshold.Definition));
                            cmd.Parameters.Add(new SQLiteParameter("@inverse", threshold.Inverse));
                            cmd.Parameters.Add(new SQLiteParameter("@version", threshold.Version));
                            cmd.Parameters.Add(new SQLiteParameter("@active", threshold.Active));
                            cmd.ExecuteNonQuery();
                            result = true;
                        }
                    }
                }
                catch (Exception exc)
                {
                    Database.InsertEvent("InsertThreshold: " + exc.Message, "wizard", "me", true);
                }
            }
            return result;
        }

        /// <summary>
        /// Overwrites type, name, definition, inverse and active. Version changes only while the
        /// stored version is 0: a row at version 2 keeps 2 whatever threshold.Version says, while a
        /// row at 0 takes the new value. active_user and notify are left alone, so values set
        /// through SetThresholdActiveUser and SetThresholdNotifications remain. True means no
        /// exception, even if no row had this id.
        /// </summary>
        private static bool UpdateThreshold(wiz_Threshold threshold)
        {
            bool result = false;
            if (threshold != null)
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = @"UPDATE srvconfig_thresholds
                                                SET type = @type, 
                                                    name = @name, 
                                                    definition = @definition, 
                                                    inverse = @inverse, 
                                                    version = CASE 
                                                                WHEN version=0 
                                                                THEN @version 
                                                                ELSE version 
                                                              END,
                                                    active = @active
                                                WHERE id = @id";

                            cmd.Parameters.Add(new SQLiteParameter("@id", threshold.Id));
                            cmd.Parameters.Add(new SQLiteParameter("@type", threshold.Type));
                            cmd.Parameters.Add(new SQLiteParameter("@name", threshold.Name));
                            cmd.Parameters.Add(new SQLiteParameter("@definition", threshold.Definition));
                            cmd.Parameters.Add(new SQLiteParameter("@inverse", threshold.Inverse));
                            cmd.Parameters.Add(new SQLiteParameter("@version", threshold.Version));
                            cmd.Parameters.Add(new SQLiteParameter("@active", threshold.Active));
                            cmd.ExecuteNonQuery();
                            result = true;
                        }
                    }
                }
                catch (Exception exc)
                {
                    Database.InsertEvent("UpdateThreshold: " + exc.Message, "wizard", "me", true);
                }
            }
            return result;
        }

        /// <summary>
        /// Removes every threshold of the type. Rows in srvconfig_rel_scripts_thresholds are not
        /// touched here.
        /// </summary>
        public static bool DeleteThresholds(wiz_ThresholdType type)
        {
            bool result = false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "DELETE FROM srvconfig_thresholds WHERE type = @type";
                        cmd.Parameters.Add(new SQLiteParameter("@type", type));
                        cmd.ExecuteNonQuery();
                        result = true;
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("DeleteThresholds: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Removes only rows of the type with active = 0. After DeactivateAllThresholds, the rows
        /// removed here are the ones not saved again as active in between.
        /// </summary>
        public static bool DeleteDeactivatedThresholds(wiz_ThresholdType type)
        {
            bool result = false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "DELETE FROM srvconfig_thresholds WHERE active = 0 AND type = @type";
                        cmd.Parameters.Add(new SQLiteParameter("@type", type));
                        cmd.ExecuteNonQuery();
                        result = true;
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("DeleteDeactivatedThresholds: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Clears active for every threshold of the type. active_user is a separate column and
        /// keeps its value.
        /// </summary>
        public static bool DeactivateAllThresholds(wiz_ThresholdType type)
        {
            bool result = false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "UPDATE srvconfig_thresholds SET active = 0 WHERE type = @type";
                        cmd.Parameters.Add(new SQLiteParameter("@type", type));
                        cmd.ExecuteNonQuery();
                        result = true;
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("DeactivateAllThresholds: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Sets version unconditionally, unlike UpdateThreshold, which only fills in a 0. Both
        /// values are integers formatted into the SQL text and run through ExecuteNonQuery. Any
        /// result other than -1 counts as success, so an id without a row (0 rows affected) still
        /// gives true; -1 means a missing file or a failed statement.
        /// </summary>
        public static bool SetThresholdVersion(int iThresholdId, wiz_ThresholdVersion vThresholdVersion)
        {
            bool result = false;
            if (iThresholdId > 0)
            {
                int ivThresholdVersion = (int)vThresholdVersion;
                result = ExecuteNonQuery(string.Format("UPDATE srvconfig_thresholds SET version = {0} WHERE id = {1}", ivThresholdVersion, iThresholdId)) > -1;
            }
            return result;
        }

        /// <summary>
        /// Stores the user's own on/off choice in active_user, separate from active. True means no
        /// exception, whether or not the id exists.
        /// </summary>
        public static bool SetThresholdActiveUser(int iThresholdId, bool activate)
        {
            bool result = false;
            if (iThresholdId > 0)
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = @"UPDATE srvconfig_thresholds
                                                SET active_user = @active
                                                WHERE id = @id";

                            cmd.Parameters.Add(new SQLiteParameter("@id", iThresholdId));
                            cmd.Parameters.Add(new SQLiteParameter("@active", activate));
                            cmd.ExecuteNonQuery();
                            result = true;
                        }
                    }
                }
                catch (Exception exc)
                {
                    Database.InsertEvent("SetThresholdActiveUser: " + exc.Message, "wizard", "me", true);
                }
            }
            return result;
        }

        /// <summary>
        /// Stores the notify flag the same way SetThresholdActiveUser stores active_user. True
        /// means no exception, whether or not a row matched.
        /// </summary>
        public static bool SetThresholdNotifications(int iThresholdId, bool notify)
        {
            bool result = false;
            if (iThresholdId > 0)
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = @"UPDATE srvconfig_thresholds
                                                SET notify = @notify
                                                WHERE id = @id";

                            cmd.Parameters.Add(new SQLiteParameter("@id", iThresholdId));
                            cmd.Parameters.Add(new SQLiteParameter("@notify", notify));
                            cmd.ExecuteNonQuery();
                            result = true;
                        }
                    }
                }
                catch (Exception exc)
                {
                    Database.InsertEvent("SetThresholdNotifications: " + exc.Message, "wizard", "me", true);
                }
            }
            return result;
        }

        /// <summary>
        /// Lists the script ids linked to a threshold; an unknown id gives an empty list. A failure
        /// is logged with the threshold id, and the ids read so far are returned.
        /// </summary>
        public static List<int> GetScriptsByThresholdId(int thresholdId)
        {
            List<int> scriptsIds = new List<int>();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = @"SELECT script_id
                                            FROM srvconfig_rel_scripts_thresholds
                                            WHERE threshold_id = @thresholdId";

                        cmd.Parameters.Add(new SQLiteParameter("@thresholdId", thresholdId));
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                scriptsIds.Add(reader.GetInt32(reader.GetOrdinal("script_id")));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("GetScriptsByThresholdId [thresholdId: " + thresholdId + "]: " + exc.Message, "wizard", "me", true);
            }
            return scriptsIds;
        }

        public static bool SaveScriptThresholdRelation(int thresholdId, int scriptId)
        {
            bool result = false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "DELETE FROM srvconfig_rel_scripts_thresholds WHERE script_id = @scriptId AND threshold_id = @thresholdId";
                        cmd.Parameters.Add(new SQLiteParameter("@scriptId", scriptId));
                        cmd.Parameters.Add(new SQLiteParameter("@thresholdId", thresholdId));
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "INSERT INTO srvconfig_rel_scripts_thresholds (script_id, threshold_id) VALUES(@scriptId, @thresholdId)";
                        result = cmd.ExecuteNonQuery() > 0;
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("SaveScriptThresholdRelation [thresholdId: " + thresholdId + ", scriptId: " + scriptId + "]: " + exc.Message, "wizard", "me", true);
            }
            return result;
        }

        /// <summary>
        /// Wraps every task-type threshold in a wiz_ScheduleTask under the same id. If a
        /// constructor throws, the loop stops, the error is logged, and the entries built before it
        /// are returned.
        /// </summary>
        public static Dictionary<int, wiz_ScheduleTask> GetTasks()
        {
            Dictionary<int, wiz_ScheduleTask> tasks = new Dictionary<int, wiz_ScheduleTask>();
            try
            {
                Dictionary<int, wiz_Threshold> thresholds = GetThresholds(wiz_ThresholdType.task);
                foreach (KeyValuePair<int, wiz_Threshold> threshold in thresholds)
                {
                    tasks.Add(threshold.Key, new wiz_ScheduleTask(threshold.Value));
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("GetTasks: " + exc.Message, "wizard", "me", true);
            }
            return tasks;
        }

        /// <summary>
        /// Same wrapping as GetTasks, for logQuery thresholds turned into wiz_EventLog objects.
        /// </summary>
        public static Dictionary<int, wiz_EventLog> GetLogQuerys()
        {
            Dictionary<int, wiz_EventLog> eventslog = new Dictionary<int, wiz_EventLog>();
            try
            {
                Dictionary<int, wiz_Threshold> thresholds = GetThresholds(wiz_ThresholdType.logQuery);
                foreach (KeyValuePair<int, wiz_Threshold> threshold in thresholds)
                {
                    eventslog.Add(threshold.Key, new wiz_EventLog(threshold.Value));
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("GetLogQuerys: " + exc.Message, "wizard", "me", true);
            }
            return eventslog;
        }

        /// <summary>
        /// Same wrapping as GetTasks, for process thresholds turned into wiz_Process objects.
        /// </summary>
        public static Dictionary<int, wiz_Process> GetProcess()
        {
            Dictionary<int, wiz_Process> process = new Dictionary<int, wiz_Process>();
            try
            {
                Dictionary<int, wiz_Threshold> thresholds = GetThresholds(wiz_ThresholdType.process);
                foreach (KeyValuePair<int, wiz_Threshold> threshold in thresholds)
                {
                    process.Add(threshold.Key, new wiz_Process(threshold.Value));
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("GetProcess: " + exc.Message, "wizard", "me", true);
            }
            return process;
        }

        /// <summary>
        /// Same wrapping as GetTasks, for performanceCounter thresholds; GetDataCollector builds a
        /// single one the same way.
        /// </summary>
        public static Dictionary<int, wiz_Collector> GetDataCollectors()
        {
            Dictionary<int, wiz_Collector> collectors = new Dictionary<int, wiz_Collector>();
            try
            {
                Dictionary<int, wiz_Threshold> thresholds = GetThresholds(wiz_ThresholdType.performanceCounter);
                foreach (KeyValuePair<int, wiz_Threshold> threshold in thresholds)
                {
                    collectors.Add(threshold.Key, new wiz_Collector(threshold.Value));
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("GetDataCollectors: " + exc.Message, "wizard", "me", true);
            }
            return collectors;
        }

        /// <summary>
        /// Stores a notification as one srvlogs_hd header plus one srvlogs_dt row per Details
        /// entry, and returns the header's row id, or 0 on failure. The header time is the current
        /// local time, not notification.Time. The inserts run between BeginTransaction and Commit;
        /// an exception skips the Commit, and disposing the uncommitted transaction rolls it back.
        /// </summary>
        public static long SaveNotification(wiz_Notification notification)
        {
            long notificationID = 0;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = $@"INSERT INTO srvlogs_hd (thresholdid, sourcethresholdid, thresholdversion, time, type, category, level, xml, user, description, recordid) 
                                                VALUES (@thresholdid, @sourcethresholdid, @thresholdversion, @time, @type, @category, @level, @xml, @user, @description, @recordid)";
                            cmd.Parameters.Add(new SQLiteParameter("@time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                            cmd.Parameters.Add(new SQLiteParameter("@type", notification.Type));
                            cmd.Parameters.Add(new SQLiteParameter("@category", notification.Category));
                            cmd.Parameters.Add(new SQLiteParameter("@level", notification.Severity));
                            cmd.Parameters.Add(new SQLiteParameter("@thresholdid", notification.ThresholdId));
                            cmd.Parameters.Add(new SQLiteParameter("@sourcethresholdid", notification.SourceThresholdId));
                            cmd.Parameters.Add(new SQLiteParameter("@thresholdversion", notification.ThresholdVersion));
                            cmd.Parameters.Add(new SQLiteParameter("@xml", notification.xml));
                            cmd.Parameters.Add(new SQLiteParameter("@user", notification.User));
                            cmd.Parameters.Add(new SQLiteParameter("@description", notification.Description));                            
                            cmd.Parameters.Add(new SQLiteParameter("@recordid", notification.EventRecordId));

                            cmd.ExecuteNonQuery();
                            // Read right after the header insert on the same connection, so it is
                            // the new header's id, which each detail row stores as hd_id.
                            notificationID = cmd.Connection.LastInsertRowId;
                            // Details must not be null. An empty dictionary stores a header
                            // without detail rows, which GetNotificationsNotSent and
                            // GetNotification never return, because both join on detail rows.
                            foreach (KeyValuePair<string, string> detail in notification.Details)
                            {
                                cmd.CommandText = "INSERT INTO srvlogs_dt (hd_id, prop, value) VALUES (@id, @prop, @value)";
                                cmd.Parameters.Add(new SQLiteParameter("@id", notificationID));
                                cmd.Parameters.Add(new SQLiteParameter("@prop", detail.Key));
                                cmd.Parameters.Add(new SQLiteParameter("@value", detail.Value));
                                cmd.ExecuteScalar();
                            }                            
                        }
                        transaction.Commit();
                    }
                }
            }
            catch (Exception exc)
            {
                notificationID = 0;
                Database.InsertEvent("SaveNotification: " + exc.Message, "wizard", "me", true);
            }
            return notificationID;
        }

        /// <summary>
        /// Sets sent to the current time for one header, which takes it out of
        /// GetNotificationsNotSent. Ids of 0 or below are ignored.
        /// </summary>
        public static void MarkNotificationAsSent(long notificationId)
        {
            if (notificationId > 0)
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = "UPDATE srvlogs_hd SET sent = @time WHERE id = @id";
                            cmd.Parameters.Add(new SQLiteParameter("@time", DateTime.Now));
                            cmd.Parameters.Add(new SQLiteParameter("@id", notificationId));
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception exc)
                {
                    Database.InsertEvent("MarkNotificationAsSent: " + exc.Message, "wizard", "me", true);
                }
            }
        }

        /// <summary>
        /// Collects unsent notifications from the last 12 hours. The query returns one row per
        /// detail entry, ordered by header id and then detail id. A new wiz_Notification starts
        /// whenever the header id changes, and every row adds its prop/value pair to the
        /// notification for its header. Example: header 7 with two details and header 9 with one
        /// give three rows and two notifications holding 2 and 1 entries.
        /// </summary>
        public static HashSet<wiz_Notification> GetNotificationsNotSent()
        {
            HashSet<wiz_Notification> notifications = new HashSet<wiz_Notification>();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        // A header counts as unsent when sent is NULL or 0. The 12-hour cutoff is
                        // computed by SQLite in local time, matching the local-time text
                        // SaveNotification writes. Headers without detail rows drop out through
                        // the join.
                        cmd.CommandText = $@"SELECT h.id, h.thresholdid, IFNULL(h.sourcethresholdid, 0) as sourcethresholdid, h.recordid, ui.deviceid, ui.userid, h.time, h.type, h.category, h.level, h.xml, h.user, h.description, d.prop, d.value
                                            FROM srvlogs_dt d, srvlogs_hd h, UserInfo ui
                                            WHERE d.hd_id = h.id
                                            AND (IFNULL(h.sent, 0) = 0  OR h.sent = 0)
                                            AND h.time > datetime('now','localtime', '-12 hour')
                                            ORDER BY h.id ASC, d.id ASC";
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            // Starts at -1, so the first row always opens a notification.
                            long lastId = -1;
                            while (reader.Read())
                            {
                                long curId = Convert.ToInt64(reader["id"].ToString());
                                if (lastId != curId)
                                {
                                    lastId = curId;
                                    notifications.Add(new wiz_Notification());
                                    notifications.Last().Id = lastId;
                                    notifications.Last().ThresholdId = reader.GetInt32(reader.GetOrdinal("thresholdid"));
                                    notifications.Last().SourceThresholdId = reader.GetInt32(reader.GetOrdinal("sourcethresholdid"));
                                    notifications.Last().Category = reader["category"].ToString();
                                    notifications.Last().Type = reader["type"].ToString();
                                    notifications.Last().Time = reader.GetDateTime(reader.GetOrdinal("time"));
                                    notifications.Last().Details = new Dictionary<string, string>();
                                    notifications.Last().Severity = (wiz_Notification.SeverityLevel)reader.GetInt32(reader.GetOrdinal("level"));
                                    notifications.Last().xml = reader["xml"].ToString();
                                    notifications.Last().User = reader["user"].ToString();
                                    notifications.Last().Description = reader["description"].ToString();
                                    notifications.Last().EventRecordId = reader.GetInt32(reader.GetOrdinal("recordid"));
                                    notifications.Last().Notify = false;
                                }
                                // A prop repeated within one header makes Add throw; the catch
                                // then returns the notifications built so far.
                                notifications.Last().Details.Add(reader["prop"].ToString(), reader["value"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("GetNotificationsNotSent: " + exc.Message, "wizard", "me", true);
            }
            return notifications;
        }

        /// <summary>
        /// Loads one notification with its details, using the same row grouping as
        /// GetNotificationsNotSent but without the sent and age filters. An unknown id, or a header
        /// without detail rows, returns a new wiz_Notification with its fields at their defaults.
        /// </summary>
        public static wiz_Notification GetNotification(int notificationId)
        {
            wiz_Notification notification = new wiz_Notification();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = $@"SELECT h.id, h.thresholdid, IFNULL(h.sourcethresholdid, 0) as sourcethresholdid, h.recordid, ui.deviceid, ui.userid, h.time, h.type, h.category, h.level, h.xml, h.user, h.description, d.prop, d.value
                                            FROM srvlogs_dt d, srvlogs_hd h, UserInfo ui
                                            WHERE d.hd_id = h.id
                                            AND h.id = @notificationId
                                            ORDER BY d.id ASC";
                        cmd.Parameters.Add(new SQLiteParameter("@notificationId", notificationId));
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            long lastId = -1;
                            while (reader.Read())
                            {
                                long curId = Convert.ToInt64(reader["id"].ToString());
                                if (lastId != curId)
                                {
                                    lastId = curId;                                    
                                    notification.Id = lastId;
                                    notification.ThresholdId = reader.GetInt32(reader.GetOrdinal("thresholdid"));
                                    notification.SourceThresholdId = reader.GetInt32(reader.GetOrdinal("sourcethresholdid"));
                                    notification.Category = reader["category"].ToString();
                                    notification.Type = reader["type"].ToString();
                                    notification.Time = reader.GetDateTime(reader.GetOrdinal("time"));
                                    notification.Details = new Dictionary<string, string>();
                                    notification.Severity = (wiz_Notification.SeverityLevel)reader.GetInt32(reader.GetOrdinal("level"));
                                    notification.xml = reader["xml"].ToString();
                                    notification.User = reader["user"].ToString();
                                    notification.Description = reader["description"].ToString();
                                    notification.EventRecordId = reader.GetInt32(reader.GetOrdinal("recordid"));
                                }
                                notification.Details.Add(reader["prop"].ToString(), reader["value"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("GetNotification: " + exc.Message, "wizard", "me", true);
            }
            return notification;
        }        

        /// <summary>
        /// Time of the newest header (highest id) raised for a source threshold, or
        /// DateTime.MinValue when there is none. DATETIME() normalises the stored text. When it
        /// cannot read that text, IFNULL substitutes MinValue formatted in the current culture, and
        /// the Parse below reads it back as MinValue.
        /// </summary>
        public static DateTime LastNotificationTimeFromSourceThresholdId(int sourceThresholdId)
        {
            DateTime lastOccurrenceTime = DateTime.MinValue;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = $@"SELECT IFNULL(DATETIME(time), '" + lastOccurrenceTime.ToString() + $@"')  as lastOccurenceTime
                                            FROM srvlogs_hd
                                            WHERE sourcethresholdid = @sourceThresholdId
                                            ORDER BY id DESC
                                            LIMIT 1";
                        cmd.Parameters.Add(new SQLiteParameter("@sourceThresholdId", sourceThresholdId));
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                lastOccurrenceTime = DateTime.Parse(reader.GetString(reader.GetOrdinal("lastOccurenceTime")));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("Database.LastNotificationTimeFromSourceThresholdId: " + exc.Message, "wizard", "me", true);
            }
            return lastOccurrenceTime;
        }

        /// <summary>
        /// Returns the threshold a notification came from by joining on the header's
        /// sourcethresholdid, not its thresholdid. The version, active_user and notify defaults are
        /// the same as in GetThreshold. An unknown notification id gives a default wiz_Threshold.
        /// </summary>
        public static wiz_Threshold GetThresholdFromNotificationId(int notificationId)
        {
            wiz_Threshold item = new wiz_Threshold();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(string.Format(K_SQLITECONNECTIONSTRING, SqliteDBName)))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = @"SELECT t.id, t.type, t.name, t.definition, t.inverse, CASE 
                                                                                            WHEN t.version=0 
                                                                                            THEN 1
                                                                                            ELSE t.version 
                                                                                        END as version, active, 
                                                                                        IFNULL(t.active_user, 1) AS active_user,
                                                                                        IFNULL(t.notify, 1) AS notify
                                            FROM srvconfig_thresholds t, srvlogs_hd h
                                            WHERE t.id = h.sourcethresholdid
                                            AND h.id = @notificationId";

                        cmd.Parameters.Add(new SQLiteParameter("@notificationId", notificationId));
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                item.Id = reader.GetInt32(reader.GetOrdinal("id"));
                                item.Type = (wiz_ThresholdType)reader.GetInt32(reader.GetOrdinal("type"));
                                item.Name = reader["name"].ToString();
                                item.Definition = reader["definition"].ToString();
                                item.Inverse = reader["inverse"].ToString();
                                item.Version = (wiz_ThresholdVersion)reader.GetInt32(reader.GetOrdinal("version"));
                                item.Active = reader.GetBoolean(reader.GetOrdinal("active"));
                                item.ActiveUser = reader.GetBoolean(reader.GetOrdinal("active_user"));
                                item.Notify = reader.GetBoolean(reader.GetOrdinal("notify"));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Database.InsertEvent("GetThresholdFromNotificationId: " + exc.Message, "wizard", "me", true);
            }
            return item;
        }
    }
}
