// Stand-in for SQL Server: the part of TDS 7.4 that System.Data.SqlClient speaks. Pre-login
// (answering that encryption is not supported), login, SQL batches, RPC by procedure name and
// sp_executesql; result sets, return status, output parameters and errors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
	/// <summary>
	/// Serves one client connection: it reads TDS messages, answers pre-login and login, runs
	/// batches and RPCs on the shared Engine, and writes tokens back in reply packets until the
	/// stream ends. Unlike SQL Server, login checks no credentials and reads nothing from the login
	/// message. One lock on the engine also makes all sessions run one request at a time.
	/// </summary>
	public class TdsSession
	{
		const byte SqlBatch = 1, Rpc = 3, Attention = 6, Login7 = 16, PreLogin = 18, Reply = 4;
		static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 }; // Chinese_PRC_CI_AS
		public static readonly Encoding Ansi = Encoding.GetEncoding(936);

		readonly Stream stream;
		readonly Engine engine;
		int packetSize = 4096;

		public TdsSession(Stream stream, Engine engine)
		{
			this.stream = stream;
			this.engine = engine;
		}

		public void Run()
		{
			byte type;
			byte[] message;
			while ((message = ReadMessage(out type)) != null)
			{
				var w = new TokenWriter();
				switch (type)
				{
					case PreLogin: SendPreLogin(); continue;
					case Login7: WriteLogin(w); break;
					case SqlBatch: Execute(w, message, false); break;
					case Rpc: Execute(w, message, true); break;
					case Attention: w.Done(0xFD, 0x20, 0); break;
					default: w.Done(0xFD, 0, 0); break;
				}
				Send(Reply, w.ToArray());
			}
		}

		byte[] ReadMessage(out byte type)
		{
			type = 0;
			var body = new MemoryStream();
			var header = new byte[8];
			while (true)
			{
				if (!ReadFull(header, 8)) return null;
				type = header[0];
				int length = (header[2] << 8) | header[3];
				var data = new byte[length - 8];
				if (!ReadFull(data, data.Length)) return null;
				body.Write(data, 0, data.Length);
				if ((header[1] & 1) != 0) return body.ToArray();
			}
		}

		bool ReadFull(byte[] buffer, int count)
		{
			int done = 0;
			while (done < count)
			{
				int n = stream.Read(buffer, done, count - done);
				if (n <= 0) return false;
				done += n;
			}
			return true;
		}

		void Send(byte type, byte[] payload)
		{
			int offset = 0, id = 1;
			do
			{
				int n = Math.Min(packetSize - 8, payload.Length - offset);
				bool last = offset + n >= payload.Length;
				var packet = new byte[n + 8];
				packet[0] = type;
				packet[1] = (byte)(last ? 1 : 0);
				packet[2] = (byte)((n + 8) >> 8);
				packet[3] = (byte)(n + 8);
				packet[6] = (byte)id++;
				Buffer.BlockCopy(payload, offset, packet, 8, n);
				stream.Write(packet, 0, packet.Length);
				offset += n;
			} while (offset < payload.Length);
			stream.Flush();
		}

		void SendPreLogin()
		{
			// VERSION, ENCRYPTION (2: not supported), INSTOPT, THREADID, MARS, terminator.
			byte[][] options = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
			var ms = new MemoryStream();
			int offset = options.Length * 5 + 1;
			for (int i = 0; i < options.Length; i++)
			{
				ms.WriteByte((byte)i);
				ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
				ms.WriteByte(0); ms.WriteByte((byte)options[i].Length);
				offset += options[i].Length;
			}
			ms.WriteByte(0xFF);
			foreach (var o in options) ms.Write(o, 0, o.Length);
			Send(Reply, ms.ToArray());
		}

		void WriteLogin(TokenWriter w)
		{
			w.EnvChange(1, "master", "master");
			w.Byte(0xE3); w.UShort(3 + Collation.Length); w.Byte(7); w.Byte((byte)Collation.Length); w.Bytes(Collation); w.Byte(0);
			w.EnvChange(4, packetSize.ToString(), packetSize.ToString());
			string name = "Microsoft SQL Server";
			w.Byte(0xAD); w.UShort(1 + 4 + 1 + name.Length * 2 + 4);
			w.Byte(1); w.Bytes(new byte[] { 0x74, 0, 0, 4 }); w.BVarchar(name); w.Bytes(new byte[] { 11, 0, 0, 0 });
			w.Done(0xFD, 0, 0);
		}

		void Execute(TokenWriter w, byte[] message, bool rpc)
		{
			var r = new TdsReader(message);
			r.Skip((int)r.UInt()- 4); // ALL_HEADERS
			bool isProc = rpc;
			List<Param> ps = null;
			string name = null;
			try
			{
				Result result;
				lock (engine)
				{
					if (rpc)
					{
						int len = r.UShort();
						// Only procedure id 10, taken as sp_executesql, is understood; any other
						// id runs a procedure named sp_unknown, where SQL Server runs the
						// procedure that id stands for.
						name = len == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "sp_unknown") : r.Chars(len);
						r.UShort(); // option flags
						ps = new List<Param>();
						while (!r.End && r.Peek() != 0x80 && r.Peek() != 0xFF) ps.Add(r.Param());
						result = engine.RunProcedure(name, ps);
					}
					else result = engine.RunBatch(r.Chars(r.Remaining / 2));
				}
				WriteResult(w, result, isProc);
				if (rpc)
				{
					w.Byte(0x79); w.Int(result.ReturnStatus);
					for (int i = 0; i < ps.Count; i++)
						if (ps[i].Output) w.ReturnValue(i, ps[i]);
				}
				w.Done(rpc ? (byte)0xFE : (byte)0xFD, 0, 0);
			}
			catch (Exception e)
			{
				var error = e as SqlError;
				if (error == null) Console.Error.WriteLine(e);
				w.Error(error != null ? error.Number : 50000, e.Message, name ?? "");
				w.Done(rpc ? (byte)0xFE : (byte)0xFD, 0x02, 0);
			}
		}

		static void WriteResult(TokenWriter w, Result result, bool inProc)
		{
			foreach (object item in result.Items)
			{
				var set = item as ResultSet;
				if (set == null) { w.Done(inProc ? (byte)0xFF : (byte)0xFD, 0x11, (long)item); continue; }
				w.Byte(0x81); w.UShort(set.Names.Count);
				for (int i = 0; i < set.Names.Count; i++)
				{
					// Every column goes out with user type 0 and flags 1 (nullable), whatever the
					// table declares.
					w.Int(0); w.UShort(1);
					w.TypeInfo(set.Types[i], true);
					w.BVarchar(set.Names[i]);
				}
				foreach (object[] row in set.Rows)
				{
					w.Byte(0xD1);
					for (int i = 0; i < row.Length; i++) w.Value(set.Types[i], row[i], true);
				}
				w.Done(inProc ? (byte)0xFF : (byte)0xFD, 0x11, set.Rows.Count);
			}
		}
	}

	class TdsReader
	{
		readonly byte[] b;
		int p;
		public TdsReader(byte[] data) { b = data; }
		public bool End { get { return p >= b.Length; } }
		public int Remaining { get { return b.Length - p; } }
		public byte Peek() { return b[p]; }
		public void Skip(int n) { p += n; }
		public byte Byte() { return b[p++]; }
		public int UShort() { p += 2; return b[p - 2] | (b[p - 1] << 8); }
		public uint UInt() { p += 4; return BitConverter.ToUInt32(b, p - 4); }
		public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(b, p, r, 0, n); p += n; return r; }
		public string Chars(int n) { p += n * 2; return Encoding.Unicode.GetString(b, p - n * 2, n * 2); }

		public Param Param()
		{
			var prm = new Param { Name = Chars(Byte()) };
			prm.Output = (Byte() & 1) != 0;
			byte t = Byte();
			int max = 0;
			bool collation = false, plp = false, longLen = false;
			string name;
			switch (t)
			{
				case 0x26: max = Byte(); name = max == 1 ? "tinyint" : max == 2 ? "smallint" : max == 8 ? "bigint" : "int"; break;
				case 0x68: Byte(); name = "bit"; break;
				case 0x6D: max = Byte(); name = max == 4 ? "real" : "float"; break;
				case 0x6E: max = Byte(); name = max == 4 ? "smallmoney" : "money"; break;
				case 0x6F: max = Byte(); name = max == 4 ? "smalldatetime" : "datetime"; break;
				case 0x24: Byte(); name = "uniqueidentifier"; break;
				case 0x6A: case 0x6C: Byte(); name = "decimal(" + Byte() + "," + Byte() + ")"; break;
				case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
					max = UShort(); plp = max == 0xFFFF; collation = t != 0xA5 && t != 0xAD;
					name = t == 0xA7 ? "varchar" : t == 0xAF ? "char" : t == 0xE7 ? "nvarchar" : t == 0xEF ? "nchar" : t == 0xA5 ? "varbinary" : "binary";
					name += "(" + (plp ? "max" : ((t == 0xE7 || t == 0xEF) ? max / 2 : max).ToString()) + ")";
					break;
				case 0x23: case 0x63: case 0x22:
					UInt(); longLen = true; collation = t != 0x22;
					name = t == 0x23 ? "text" : t == 0x63 ? "ntext" : "image"; break;
				// Types not listed, such as date, time, datetime2 or table-valued parameters, fail
				// here, while SQL Server accepts them.
				default: throw new SqlError(8016, "The stand-in does not read parameter type 0x" + t.ToString("X2") + ".");
			}
			if (collation) Skip(5);
			prm.Type = SqlType.Parse(name);
			byte[] data;
			if (plp) data = Plp();
			else if (longLen) { uint n = UInt(); data = n == 0xFFFFFFFF ? null : Bytes((int)n); }
			else if (t >= 0xA5) { int n = UShort(); data = n == 0xFFFF ? null : Bytes(n); }
			else { int n = Byte(); data = n == 0 ? null : Bytes(n); }
			prm.Value = data == null ? null : prm.Type.ToStore(Decode(t, data, prm.Type.Scale));
			return prm;
		}

		byte[] Plp()
		{
			ulong total = BitConverter.ToUInt64(b, p); p += 8;
			if (total == ulong.MaxValue) return null;
			var ms = new MemoryStream();
			uint chunk;
			while ((chunk = UInt()) != 0) ms.Write(Bytes((int)chunk), 0, (int)chunk);
			return ms.ToArray();
		}

		static object Decode(byte t, byte[] d, int scale)
		{
			switch (t)
			{
				case 0x26: return d.Length == 1 ? d[0] : d.Length == 2 ? BitConverter.ToInt16(d, 0) : d.Length == 4 ? BitConverter.ToInt32(d, 0) : BitConverter.ToInt64(d, 0);
				case 0x68: return d[0] != 0;
				case 0x6D: return d.Length == 4 ? BitConverter.ToSingle(d, 0) : BitConverter.ToDouble(d, 0);
				case 0x6E: return (d.Length == 4 ? BitConverter.ToInt32(d, 0) : ((long)BitConverter.ToInt32(d, 0) << 32) | BitConverter.ToUInt32(d, 4)) / 10000m;
				case 0x6F:
					if (d.Length == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, 0)).AddMinutes(BitConverter.ToUInt16(d, 2));
					return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, 4) * 10 / 3.0));
				case 0x24: return new Guid(d);
				case 0x6A: case 0x6C:
					{
						var bits = new int[4];
						for (int i = 0; i < 3 && 1 + i * 4 < d.Length; i++) bits[i] = BitConverter.ToInt32(d, 1 + i * 4);
						return new decimal(bits[0], bits[1], bits[2], d[0] == 0, (byte)scale);
					}
				case 0xE7: case 0xEF: case 0x63: return Encoding.Unicode.GetString(d);
				case 0xA7: case 0xAF: case 0x23: return TdsSession.Ansi.GetString(d);
				default: return d;
			}
		}
	}

	class TokenWriter
	{
		readonly MemoryStream ms = new MemoryStream();
		static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
		public byte[] ToArray() { return ms.ToArray(); }
		public void Byte(byte v) { ms.WriteByte(v); }
		public void Bytes(byte[] v) { ms.Write(v, 0, v.Length); }
		public void UShort(int v) { Byte((byte)v); Byte((byte)(v >> 8)); }
		public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
		public void BVarchar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
		public void UsVarchar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

		public void Done(byte token, int status, long count)
		{
			Byte(token); UShort(status); UShort(0xC1); Bytes(BitConverter.GetBytes(count));
		}

		public void EnvChange(byte type, string value, string old)
		{
			Byte(0xE3); UShort(3 + (value.Length + old.Length) * 2); Byte(type); BVarchar(value); BVarchar(old);
		}

		public void Error(int number, string message, string proc)
		{
			var inner = new TokenWriter();
			inner.Int(number); inner.Byte(1); inner.Byte(16); inner.UsVarchar(message); inner.BVarchar("standin"); inner.BVarchar(proc); inner.Int(1);
			byte[] body = inner.ToArray();
			Byte(0xAA); UShort(body.Length); Bytes(body);
		}

		public void ReturnValue(int ordinal, Param p)
		{
			Byte(0xAC); UShort(ordinal); BVarchar(p.Name); Byte(1); Int(0); UShort(1);
			TypeInfo(p.Type, false);
			Value(p.Type, p.Value, false);
		}

		static bool IsLong(SqlType t) { return t.Name == "text" || t.Name == "ntext" || t.Name == "image"; }

		public void TypeInfo(SqlType t, bool column)
		{
			switch (t.Name)
			{
				case "int": Byte(0x26); Byte(4); return;
				case "smallint": Byte(0x26); Byte(2); return;
				case "tinyint": Byte(0x26); Byte(1); return;
				case "bigint": Byte(0x26); Byte(8); return;
				case "bit": Byte(0x68); Byte(1); return;
				case "float": Byte(0x6D); Byte(8); return;
				case "real": Byte(0x6D); Byte(4); return;
				case "money": Byte(0x6E); Byte(8); return;
				case "smallmoney": Byte(0x6E); Byte(4); return;
				// Decimal always goes out with length 17, whatever Precision is.
				case "decimal": Byte(0x6A); Byte(17); Byte((byte)t.Precision); Byte((byte)t.Scale); return;
				// date and datetime2 go out as datetime, so clients get datetime values and
				// rounding instead of the types SQL Server sends.
				case "datetime": case "date": case "datetime2": Byte(0x6F); Byte(8); return;
				case "smalldatetime": Byte(0x6F); Byte(4); return;
				case "uniqueidentifier": Byte(0x24); Byte(16); return;
			}
			if (IsLong(t))
			{
				Byte(t.Name == "text" ? (byte)0x23 : t.Name == "ntext" ? (byte)0x63 : (byte)0x22);
				Int(t.Name == "ntext" ? 0x3FFFFFFF : 0x7FFFFFFF);
				if (t.Name != "image") Bytes(Collation);
				// A text, ntext or image column always names its table 't' here, not the source
				// table.
				if (column) { Byte(1); UsVarchar("t"); }
				return;
			}
			byte code = t.Name == "char" ? (byte)0xAF : t.Name == "nchar" ? (byte)0xEF : t.Name == "nvarchar" ? (byte)0xE7 : t.Name == "binary" ? (byte)0xAD : t.Name == "varbinary" ? (byte)0xA5 : (byte)0xA7;
			Byte(code);
			int max = t.Length == -1 ? 0xFFFF : Math.Min(8000, t.IsUnicode ? t.Length * 2 : t.Length);
			UShort(max);
			if (!t.IsBinary) Bytes(Collation);
		}

		public void Value(SqlType t, object stored, bool column)
		{
			object v = t.ToClient(stored);
			byte[] d = null;
			switch (t.Name)
			{
				case "int": case "smallint": case "tinyint": case "bigint":
					if (v != null) { long l = Convert.ToInt64(v); d = t.Name == "int" ? BitConverter.GetBytes((int)l) : t.Name == "smallint" ? BitConverter.GetBytes((short)l) : t.Name == "tinyint" ? new[] { (byte)l } : BitConverter.GetBytes(l); }
					Small(d); return;
				case "bit": Small(v == null ? null : new[] { (byte)((bool)v ? 1 : 0) }); return;
				case "float": Small(v == null ? null : BitConverter.GetBytes((double)v)); return;
				case "real": Small(v == null ? null : BitConverter.GetBytes((float)v)); return;
				case "money": case "smallmoney":
					if (v != null)
					{
						long m = (long)((decimal)v * 10000m);
						d = t.Name == "smallmoney" ? BitConverter.GetBytes((int)m) : Concat(BitConverter.GetBytes((int)(m >> 32)), BitConverter.GetBytes((uint)m));
					}
					Small(d); return;
				case "decimal":
					if (v != null)
					{
						decimal dv = Math.Round((decimal)v, t.Scale);
						decimal scaled = Math.Abs(dv);
						for (int s = 0; s < t.Scale; s++) scaled *= 10;
						int[] bits = decimal.GetBits(decimal.Truncate(scaled));
						d = new byte[17];
						d[0] = (byte)(dv < 0 ? 0 : 1);
						for (int i = 0; i < 3; i++) Buffer.BlockCopy(BitConverter.GetBytes(bits[i]), 0, d, 1 + i * 4, 4);
					}
					Small(d); return;
				case "datetime": case "date": case "datetime2":
					if (v != null)
					{
						var dt = (DateTime)v;
						var days = (dt.Date - new DateTime(1900, 1, 1)).Days;
						d = Concat(BitConverter.GetBytes(days), BitConverter.GetBytes((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3)));
					}
					Small(d); return;
				case "smalldatetime":
					if (v != null)
					{
						var dt = (DateTime)v;
						d = Concat(BitConverter.GetBytes((ushort)(dt.Date - new DateTime(1900, 1, 1)).Days), BitConverter.GetBytes((ushort)Math.Round(dt.TimeOfDay.TotalMinutes)));
					}
					Small(d); return;
				case "uniqueidentifier": Small(v == null ? null : ((Guid)v).ToByteArray()); return;
			}
			if (v != null) d = t.IsBinary ? (byte[])v : t.IsUnicode ? Encoding.Unicode.GetBytes((string)v) : TdsSession.Ansi.GetBytes((string)v);
			if (IsLong(t))
			{
				if (d == null) { Byte(0); return; }
				Byte(16); Bytes(new byte[16]); Bytes(new byte[8]); Int(d.Length); Bytes(d);
			}
			else if (t.Length == -1)
			{
				if (d == null) { Bytes(BitConverter.GetBytes(ulong.MaxValue)); return; }
				Bytes(BitConverter.GetBytes((ulong)d.Length));
				if (d.Length > 0) { Int(d.Length); Bytes(d); }
				Int(0);
			}
			else
			{
				if (d == null) { UShort(0xFFFF); return; }
				int limit = Math.Min(8000, t.IsUnicode ? t.Length * 2 : t.Length);
				if (d.Length > limit) Array.Resize(ref d, limit);
				UShort(d.Length); Bytes(d);
			}
		}

		void Small(byte[] d)
		{
			if (d == null) { Byte(0); return; }
			Byte((byte)d.Length); Bytes(d);
		}

		static byte[] Concat(byte[] a, byte[] b)
		{
			var r = new byte[a.Length + b.Length];
			Buffer.BlockCopy(a, 0, r, 0, a.Length);
			Buffer.BlockCopy(b, 0, r, a.Length, b.Length);
			return r;
		}
	}
}
