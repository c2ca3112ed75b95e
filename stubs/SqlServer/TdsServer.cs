// Stand-in for Microsoft SQL Server, which cannot run on these machines: a small TDS 7.4 server on a
// loopback port that speaks as much of the protocol as System.Data.SqlClient uses here (PRELOGIN without
// encryption, LOGIN7, SQL batches, RPC calls of sp_executesql) and runs each statement on SQLite, one
// file a database (<name>.db) in its data folder. Result values go back as text (nvarchar).
// Start: mono SqlServer.exe [port (1433)] [data folder (./data beside the program)]
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStub
{
    /// <summary>
    /// Serves each loopback client on its own thread. Framed TDS packets are joined into messages
    /// and PRELOGIN gets a fixed reply. LOGIN7 opens the named SQLite file, or an in-memory master
    /// that lists those files. SQL batches and RPC calls then run through SQLite on that
    /// connection, and each reply goes back as a token stream split into packets.
    /// </summary>
    public static class TdsServer
    {
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1, code page 1252
        private static readonly Encoding Latin1 = Encoding.GetEncoding(1252);

        public static string DataFolder { get; private set; }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            DataFolder = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"));
            Amostras.Criar(DataFolder);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1,{0}, data in {1}", port, DataFolder);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        public static string DatabaseFile(string name)
        {
            return Path.Combine(DataFolder, name + ".db");
        }

        private static void Serve(TcpClient client)
        {
            SQLiteConnection db = null;
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        if (type == 0x12)
                        {
                            Send(stream, PreLoginReply());
                        }
                        else if (type == 0x10)
                        {
                            db = Login(stream, message);
                        }
                        else if (type == 0x01 && db != null)
                        {
                            int p = BitConverter.ToInt32(message, 0);
                            Send(stream, Execute(db, Encoding.Unicode.GetString(message, p, message.Length - p), new List<SQLiteParameter>(), false));
                        }
                        else if (type == 0x03 && db != null)
                        {
                            Rpc(stream, db, message);
                        }
                        else if (type == 0x06)
                        {
                            Send(stream, Done(0xFD, 0x0020, 0));
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }
        }

        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!ReadExactly(stream, header))
                {
                    return null;
                }
                type = header[0];
                byte[] payload = new byte[(header[2] << 8 | header[3]) - 8];
                if (!ReadExactly(stream, payload))
                {
                    return null;
                }
                message.Write(payload, 0, payload.Length);
            }
            while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        private static bool ReadExactly(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        // Sends a reply (packet type 4) in packets of at most 4096 bytes.
        private static void Send(Stream stream, byte[] data)
        {
            int offset = 0;
            byte id = 1;
            do
            {
                int size = Math.Min(4088, data.Length - offset);
                bool last = offset + size == data.Length;
                byte[] packet = new byte[size + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((size + 8) >> 8);
                packet[3] = (byte)(size + 8);
                packet[6] = id++;
                Buffer.BlockCopy(data, offset, packet, 8, size);
                stream.Write(packet, 0, packet.Length);
                offset += size;
            }
            while (offset < data.Length);
        }

        private static byte[] PreLoginReply()
        {
            // VERSION, ENCRYPTION (2: not supported), INSTOPT, MARS; then the terminator and the data.
            byte[][] options = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[] { 0 } };
            byte[] tokens = { 0x00, 0x01, 0x02, 0x04 };
            MemoryStream ms = new MemoryStream();
            int offset = options.Length * 5 + 1;
            for (int o = 0; o < options.Length; o++)
            {
                ms.Write(new[] { tokens[o], (byte)(offset >> 8), (byte)offset, (byte)0, (byte)options[o].Length }, 0, 5);
                offset += options[o].Length;
            }
            ms.WriteByte(0xFF);
            foreach (byte[] option in options)
            {
                ms.Write(option, 0, option.Length);
            }
            return ms.ToArray();
        }

        private static SQLiteConnection Login(Stream stream, byte[] login)
        {
            // Only the database name is read from LOGIN7; user name and password are never
            // checked. Any login to an existing database file succeeds, where SQL Server
            // authenticates it.
            string database = Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, 68), BitConverter.ToUInt16(login, 70) * 2);
            if (database.Length == 0)
            {
                database = "master";
            }
            SQLiteConnection db = null;
            if (database.Equals("master", StringComparison.OrdinalIgnoreCase))
            {
                // master is only an in-memory table of file names, built afresh at each login,
                // where SQL Server's sysdatabases has many more columns.
                db = new SQLiteConnection("Data Source=:memory:");
                db.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("Create Table sysdatabases (name text)", db))
                {
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "Insert Into sysdatabases (name) values (@name)";
                    foreach (string file in Directory.GetFiles(DataFolder, "*.db"))
                    {
                        cmd.Parameters.AddWithValue("@name", Path.GetFileNameWithoutExtension(file));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            else if (File.Exists(DatabaseFile(database)))
            {
                db = new SQLiteConnection(string.Format("Data Source={0}", DatabaseFile(database)));
                db.Open();
            }

            Tokens reply = new Tokens();
            if (db == null)
            {
                reply.Error(4060, 11, string.Format("Cannot open database \"{0}\" requested by the login. The login failed.", database));
                reply.Add(Done(0xFD, 0x0002, 0));
                Send(stream, reply.ToArray());
                return null;
            }
            reply.EnvChange(1, B_VarChar(database), B_VarChar("master"));
            // Every database reports the same fixed collation, where SQL Server reports each
            // database's own.
            reply.EnvChange(7, new byte[] { 5 }.Concat(Collation).ToArray(), new byte[] { 0 });
            byte[] name = B_VarChar("ObbeRix SQL Server stand-in");
            // The login acknowledgement gives a fixed program name and version, not a real
            // server's name and build.
            reply.Token(0xAD, new byte[] { 0x01, 0x74, 0x00, 0x00, 0x04 }.Concat(name).Concat(new byte[] { 16, 0, 0, 0 }).ToArray());
            reply.Add(Done(0xFD, 0, 0));
            Send(stream, reply.ToArray());
            return db;
        }

        // sp_executesql: @stmt, @params, then the statement's own parameters.
        private static void Rpc(Stream stream, SQLiteConnection db, byte[] message)
        {
            int p = BitConverter.ToInt32(message, 0);
            ushort nameLength = BitConverter.ToUInt16(message, p);
            p += 2;
            if (nameLength == 0xFFFF)
            {
                p += 2;
            }
            else
            {
                p += nameLength * 2;
            }
            p += 2;
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            while (p < message.Length)
            {
                string name = Encoding.Unicode.GetString(message, p + 1, message[p] * 2);
                p += 1 + message[p] * 2 + 1;
                parameters.Add(new SQLiteParameter(name, ReadValue(message, ref p)));
            }
            // Any RPC runs as if it were sp_executesql, whether it names a procedure or gives an
            // id: the first parameter is taken as the statement and the second is skipped. SQL
            // Server runs the procedure that is named.
            Send(stream, Execute(db, (string)parameters[0].Value, parameters.Skip(2).ToList(), true));
        }

        private static object ReadValue(byte[] m, ref int p)
        {
            byte type = m[p++];
            switch (type)
            {
                case 0x30: p += 1; return (long)m[p - 1];
                case 0x34: p += 2; return (long)BitConverter.ToInt16(m, p - 2);
                case 0x38: p += 4; return (long)BitConverter.ToInt32(m, p - 4);
                case 0x7F: p += 8; return BitConverter.ToInt64(m, p - 8);
                case 0x26:
                case 0x68:
                    {
                        p++;
                        int length = m[p++];
                        p += length;
                        switch (length)
                        {
                            case 0: return DBNull.Value;
                            case 1: return (long)m[p - 1];
                            case 2: return (long)BitConverter.ToInt16(m, p - 2);
                            case 4: return (long)BitConverter.ToInt32(m, p - 4);
                            default: return BitConverter.ToInt64(m, p - 8);
                        }
                    }
                case 0xA7:
                case 0xAF:
                case 0xE7:
                case 0xEF:
                    {
                        Encoding encoding = type == 0xA7 || type == 0xAF ? Latin1 : Encoding.Unicode;
                        ushort max = BitConverter.ToUInt16(m, p);
                        p += 7;
                        byte[] bytes;
                        if (max == 0xFFFF)
                        {
                            if (BitConverter.ToInt64(m, p) == -1)
                            {
                                p += 8;
                                return DBNull.Value;
                            }
                            p += 8;
                            MemoryStream plp = new MemoryStream();
                            int chunk;
                            while ((chunk = BitConverter.ToInt32(m, p)) > 0)
                            {
                                plp.Write(m, p + 4, chunk);
                                p += 4 + chunk;
                            }
                            p += 4;
                            bytes = plp.ToArray();
                        }
                        else
                        {
                            ushort length = BitConverter.ToUInt16(m, p);
                            p += 2;
                            if (length == 0xFFFF)
                            {
                                return DBNull.Value;
                            }
                            bytes = new byte[length];
                            Buffer.BlockCopy(m, p, bytes, 0, length);
                            p += length;
                        }
                        return encoding.GetString(bytes);
                    }
                default:
                    throw new NotSupportedException(string.Format("Tipo TDS 0x{0:X2} não suportado", type));
            }
        }

        // Runs one statement; the reply is its result set or its row count, or the error.
        private static byte[] Execute(SQLiteConnection db, string sql, List<SQLiteParameter> parameters, bool rpc)
        {
            Tokens reply = new Tokens();
            ushort doneToken = (ushort)(rpc ? 0xFF : 0xFD);
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand(ToSQLite(sql), db))
                {
                    cmd.Parameters.AddRange(parameters.ToArray());
                    using (SQLiteDataReader dr = cmd.ExecuteReader())
                    {
                        long count = 0;
                        byte command = 0xC1;
                        if (dr.FieldCount > 0)
                        {
                            MemoryStream meta = new MemoryStream();
                            meta.Write(BitConverter.GetBytes((ushort)dr.FieldCount), 0, 2);
                            for (int c = 0; c < dr.FieldCount; c++)
                            {
                                // Every column is described with one fixed nvarchar type and
                                // collation, unlike SQL Server, which sends each column's own
                                // type.
                                meta.Write(new byte[] { 0, 0, 0, 0, 0x01, 0x00, 0xE7, 0x40, 0x1F }, 0, 9);
                                meta.Write(Collation, 0, 5);
                                byte[] name = B_VarChar(dr.GetName(c));
                                meta.Write(name, 0, name.Length);
                            }
                            reply.Token(0x81, meta.ToArray(), false);
                            while (dr.Read())
                            {
                                MemoryStream row = new MemoryStream();
                                for (int c = 0; c < dr.FieldCount; c++)
                                {
                                    if (dr.IsDBNull(c))
                                    {
                                        row.Write(new byte[] { 0xFF, 0xFF }, 0, 2);
                                        continue;
                                    }
                                    byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(dr.GetValue(c), System.Globalization.CultureInfo.InvariantCulture));
                                    row.Write(BitConverter.GetBytes((ushort)text.Length), 0, 2);
                                    row.Write(text, 0, text.Length);
                                }
                                reply.Token(0xD1, row.ToArray(), false);
                                count++;
                            }
                        }
                        else
                        {
                            count = Math.Max(0, dr.RecordsAffected);
                            command = 0xC5;
                        }
                        reply.Add(Done(doneToken, (ushort)(rpc ? 0x0011 : 0x0010), count, command));
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure becomes error 50000 at severity 16 carrying SQLite's message, not
                // the number and severity SQL Server would give for that error.
                reply.Error(50000, 16, ex.Message);
                reply.Add(Done(doneToken, (ushort)(rpc ? 0x0003 : 0x0002), 0));
            }
            if (rpc)
            {
                reply.Token(0x79, new byte[4], false);
                reply.Add(Done(0xFE, 0, 0));
            }
            return reply.ToArray();
        }

        // What SQLite would take otherwise: T-SQL's identity columns.
        public static string ToSQLite(string sql)
        {
            return Regex.Replace(sql, @"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)", "integer", RegexOptions.IgnoreCase);
        }

        private static byte[] Done(ushort token, ushort status, long count, byte command = 0xC1)
        {
            return new[] { (byte)token }.Concat(BitConverter.GetBytes(status)).Concat(new byte[] { command, 0 }).Concat(BitConverter.GetBytes(count)).ToArray();
        }

        private static byte[] B_VarChar(string s)
        {
            return new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();
        }

        private sealed class Tokens
        {
            private readonly MemoryStream mData = new MemoryStream();

            public void Add(byte[] bytes)
            {
                mData.Write(bytes, 0, bytes.Length);
            }

            // A token with its length (u16) before the body, unless told otherwise.
            public void Token(byte token, byte[] body, bool withLength = true)
            {
                mData.WriteByte(token);
                if (withLength)
                {
                    Add(BitConverter.GetBytes((ushort)body.Length));
                }
                Add(body);
            }

            public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
            {
                Token(0xE3, new[] { type }.Concat(newValue).Concat(oldValue).ToArray());
            }

            public void Error(int number, byte severity, string text)
            {
                byte[] message = Encoding.Unicode.GetBytes(text);
                Token(0xAA, BitConverter.GetBytes(number).Concat(new byte[] { 1, severity }).Concat(BitConverter.GetBytes((ushort)text.Length))
                    .Concat(message).Concat(B_VarChar("ObbeRix")).Concat(new byte[] { 0 }).Concat(BitConverter.GetBytes(1)).ToArray());
            }

            public byte[] ToArray()
            {
                return mData.ToArray();
            }
        }
    }
}
