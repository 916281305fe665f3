using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

internal static class Resources2
{
	[Flags]
	private enum CallerFlags
	{
		None = 0,
		NoCaller = 1,
		ForeignAssembly = 2,
		RuntimeHandle = 4,
		OwnAssembly = 16
	}

	private static short fixedKeyLength;

	private static int integrityState;

	private static byte[] sharedKey;

	private static CallerFlags callerFlags;

	private static byte[] publicKeyToken;

	private static int streamKey;

	private static BinaryChunkReader reader;

	private static int seedOffset;

	private static StringCache cache;

	[MethodImpl(MethodImplOptions.NoInlining)]
	static Resources2()
	{
		cache = new StringCache(696);
		StackFrame frame = new StackTrace(1, fNeedFileInfo: false).GetFrame(0);
		int offset = 1670490171;
		MethodBase method = frame?.GetMethod();
		if (frame != null)
		{
			offset ^= 314179584;
		}
		Type callerType = method?.DeclaringType;
		if (callerType == typeof(RuntimeMethodHandle))
		{
			offset ^= 807;
			callerFlags |= CallerFlags.RuntimeHandle;
		}
		else if (callerType == null)
		{
			offset ^= 37046;
			callerFlags |= CallerFlags.NoCaller;
		}
		else if (callerType.Assembly != typeof(Resources2).Assembly)
		{
			callerFlags |= CallerFlags.ForeignAssembly;
			offset ^= 724202217;
		}
		else
		{
			callerFlags |= CallerFlags.OwnAssembly;
			offset ^= 24036;
		}
		seedOffset = offset + seedOffset;
	}

	/// <summary>
	/// Inflates an LZ-style stream into the whole of destination. Each control byte supplies eight
	/// flags, tested lowest bit first; a set flag means a two-byte back-reference, a clear flag
	/// means one literal byte.
	/// </summary>
	private static void Decompress(byte[] source, int sourceIndex, byte[] destination)
	{
		int outputIndex = 0;
		int control = 0;
		int flag = 128;
		int length = destination.Length;
		while (outputIndex < length)
		{
			// Starting at 128 makes the first pass reach 256, so a control byte is read before any
			// flag is tested.
			flag <<= 1;
			if (flag == 256)
			{
				flag = 1;
				control = source[sourceIndex++];
			}
			if ((control & flag) != 0)
			{
				// The top six bits of the first byte give count minus 3, so copies are 3 to 66
				// bytes. For bytes 0x0D 0x05 the count is 6 and the distance 0x105, which is 261.
				int count = (source[sourceIndex] >> 2) + 3;
				int distance = ((source[sourceIndex] << 8) | source[sourceIndex + 1]) & 0x3FF;
				sourceIndex += 2;
				int from = outputIndex - distance;
				// A reference reaching before the start of the output stops decoding, and the rest
				// of destination stays zero.
				if (from < 0)
				{
					return;
				}
				// Copying forward one byte at a time lets a run overlap the bytes it is writing,
				// so a distance shorter than the count repeats them.
				while (--count >= 0 && outputIndex < length)
				{
					destination[outputIndex++] = destination[from++];
				}
			}
			else
			{
				destination[outputIndex++] = source[sourceIndex++];
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string ResolveString(int num)
	{
		// Every static field is read and changed under this monitor, including the lazy reader
		// setup and its release.
		StringCache cacheLock = cache;
		Monitor.Enter(cacheLock);
		try
		{
			string result;
			byte[] keyBytes;
			int header;
			while (true)
			{
				result = cache.Find(num);
				if (result != null)
				{
					return result;
				}
				// Ids found in the resource table win over the embedded stream, and those results
				// are not cached.
				result = ResourceStrings.GetResourceManager().GetString(num.ToString(), ResourceStrings.GetResourceCulture());
				if (result != null)
				{
					return result;
				}
				int key;
				if (reader == null)
				{
					Assembly executingAssembly = Assembly.GetExecutingAssembly();
					integrityState |= 1610370;
					StringBuilder nameBuilder = new StringBuilder();
					int part = 0x20082009;
					nameBuilder.Append((char)part).Append((char)(part >> 16));
					part = 0x200B2008;
					nameBuilder.Append((char)(part >> 16)).Append((char)part);
					part = 0x20092006;
					nameBuilder.Append((char)part).Append((char)(part >> 16));
					part = 0x20062008;
					nameBuilder.Append((char)part).Append((char)(part >> 16));
					part = 0x20012005;
					nameBuilder.Append((char)(part >> 16)).Append((char)part);
					Stream resourceStream = executingAssembly.GetManifestResourceStream(nameBuilder.ToString());
					StackTrace stackTrace = new StackTrace(1, fNeedFileInfo: false);
					integrityState ^= 6471;
					StackFrame frame = stackTrace.GetFrame(0);
					MethodBase method = frame?.GetMethod();
					integrityState ^= 128;
					Type callerType = method?.DeclaringType;
					if (frame == null)
					{
						integrityState ^= 219315;
					}
					bool untrusted = callerType == typeof(RuntimeMethodHandle);
					integrityState ^= 160;
					if (!untrusted)
					{
						untrusted = callerType == null;
						if (untrusted)
						{
							integrityState ^= 219283;
						}
					}
					if (untrusted == (stackTrace != null))
					{
						integrityState ^= 32;
					}
					integrityState ^= 6503;
					reader = new BinaryChunkReader(resourceStream);
					short sharedKeyLength = (short)(reader.ReadInt16() ^ -3654);
					if (sharedKeyLength == 0)
					{
						fixedKeyLength = (short)(reader.ReadInt16() ^ -6398);
					}
					else
					{
						sharedKey = reader.ReadBytes(sharedKeyLength);
					}
					AssemblyName assemblyName;
					try
					{
						assemblyName = executingAssembly.GetName();
					}
					catch
					{
						assemblyName = new AssemblyName(executingAssembly.FullName);
					}
					publicKeyToken = assemblyName.GetPublicKeyToken();
					if (publicKeyToken != null && publicKeyToken.Length == 0)
					{
						publicKeyToken = null;
					}
					key = seedOffset;
					seedOffset = 0;
					long assemblyHash = KeyDerivation.ComputeAssemblyHash();
					key ^= (int)assemblyHash;
					key ^= 484985595;
					key ^= 570850165;
					int accumulator = 0;
					int mixed = (key + 147312151) ^ -1415608105;
					GeneratedSequences.SequenceIterator sequence = new GeneratedSequences.SequenceIterator(-2);
					sequence.SourceSeed = mixed;
					IEnumerator<int> values = ((IEnumerable<int>)sequence).GetEnumerator();
					try
					{
						while (values.MoveNext())
						{
							int value = values.Current;
							accumulator += mixed >> 1;
							mixed ^= value + accumulator;
						}
					}
					finally
					{
						if (values != null)
						{
							values.Dispose();
						}
					}
					int scrambled = mixed * 5293 % 27741677;
					key ^= 1251818442;
					key = scrambled + key;
					streamKey = key;
					integrityState = (integrityState & 268435314) ^ 6788;
					// Unless the static constructor saw a caller from this assembly, lookups that
					// reach the stream return the fixed placeholder below.
					if ((callerFlags & CallerFlags.OwnAssembly) == 0)
					{
						integrityState = 43962;
					}
				}
				else
				{
					key = streamKey;
				}
				if (integrityState == 43962)
				{
					return new string(new char[3] { 'X', '0', 'X' });
				}
				int position = num ^ 734727135 ^ key;
				position ^= 76283477;
				reader.GetStream().Position = position;
				if (sharedKey != null)
				{
					keyBytes = sharedKey;
				}
				else
				{
					short keyLength = (fixedKeyLength == -1) ? ((short)(reader.ReadInt16() ^ 26080 ^ position)) : fixedKeyLength;
					if (keyLength == 0)
					{
						keyBytes = null;
					}
					else
					{
						keyBytes = reader.ReadBytes(keyLength);
						for (int i = 0; i != keyBytes.Length; i++)
						{
							// XORs with the bytes of streamKey in turn, lowest byte first,
							// repeating every four bytes.
							keyBytes[i] ^= (byte)(streamKey >> ((i & 3) << 3));
						}
					}
				}
				header = reader.ReadInt32() ^ position ^ -443166657 ^ key;
				// A header of -2 marks a redirect: the next four bytes give another id, and the
				// whole lookup repeats with it.
				if (header != -2)
				{
					break;
				}
				byte[] redirect = reader.ReadBytes(4);
				num = -443166657 ^ key;
				num = (redirect[2] | (redirect[3] << 16) | (redirect[0] << 8) | (redirect[1] << 24)) ^ -num;
			}
			// Bit 31 skips the cache, bit 30 marks compressed data, bit 29 stores one byte per
			// char, and the low 28 bits give the stored byte count.
			bool isAscii = (header & 0x20000000) != 0;
			bool skipCache = (header & int.MinValue) != 0;
			bool isCompressed = (header & 0x40000000) != 0;
			header &= 0x0FFFFFFF;
			byte[] data = ByteScrambler.XorDecode(keyBytes, reader.ReadBytes(header));
			if ((publicKeyToken != null) != (integrityState != 1607814))
			{
				for (int i = 0; i < header; i++)
				{
					// Cycles over the first eight token bytes, each rotated left by 3; 0x81
					// becomes 0x0C.
					byte b = publicKeyToken[7 & i];
					b = (byte)((b << 3) | (b >> 5));
					data[i] = (byte)(data[i] ^ b);
				}
			}
			int check = integrityState - 12;
			byte[] text;
			int length;
			if (!isCompressed)
			{
				text = data;
				length = header;
			}
			else
			{
				// Compressed records start with the inflated length, bytes ordered 1, 0, 3, 2 from
				// most to least significant, and the packed data begins at index 4.
				length = data[2] | (data[0] << 16) | (data[3] << 8) | (data[1] << 24);
				text = new byte[length];
				Decompress(data, 4, text);
			}
			if (isAscii && check == 1607802)
			{
				char[] chars = new char[length];
				for (int i = 0; i < length; i++)
				{
					chars[i] = (char)text[i];
				}
				result = new string(chars);
			}
			else
			{
				result = Encoding.Unicode.GetString(text, 0, text.Length);
			}
			check += (127 + (3 & check)) << 5;
			if (check != 1611930)
			{
				int fallback = (num + header) ^ 936568 ^ (check & 1293);
				result = fallback.ToString("X");
			}
			if (!skipCache)
			{
				result = string.Intern(result);
				// After a redirect the string is stored under the final id, so the first id still
				// misses and follows the redirect again.
				cache.Add(num, result);
				if (cache.Count() == 696)
				{
					// Once 696 strings are held, the stream is closed and key material dropped; a
					// later miss rebuilds the reader.
					reader.Release();
					reader = null;
					publicKeyToken = null;
					sharedKey = null;
				}
			}
			return result;
		}
		finally
		{
			Monitor.Exit(cacheLock);
		}
	}

	private sealed class BinaryChunkReader
	{
		private Stream stream;

		private byte[] buffer;

		public BinaryChunkReader(Stream stream)
		{
			this.stream = stream;
			buffer = new byte[4];
		}

		public Stream GetStream()
		{
			return stream;
		}

		public short ReadInt16()
		{
			Fill(2);
			return (short)(buffer[0] | (buffer[1] << 8));
		}

		public int ReadInt32()
		{
			Fill(4);
			return buffer[0] | (buffer[1] << 8) | (buffer[2] << 16) | (buffer[3] << 24);
		}

		private void ThrowEndOfStream()
		{
			throw new EndOfStreamException();
		}

		private void Fill(int count)
		{
			int offset = 0;
			int read;
			if (count == 1)
			{
				read = stream.ReadByte();
				if (read == -1)
				{
					ThrowEndOfStream();
				}
				buffer[0] = (byte)read;
				return;
			}
			do
			{
				read = stream.Read(buffer, offset, count - offset);
				if (read == 0)
				{
					ThrowEndOfStream();
				}
				offset += read;
			}
			while (offset < count);
		}

		public void Release()
		{
			Stream instance = stream;
			stream = null;
			instance?.Close();
			buffer = null;
		}

		/// <summary>
		/// Stops quietly at end of stream and returns a shorter array, unlike ReadInt16 and
		/// ReadInt32, which throw.
		/// </summary>
		public byte[] ReadBytes(int count)
		{
			if (count < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			byte[] array = new byte[count];
			int total = 0;
			do
			{
				int read = stream.Read(array, total, count);
				if (read == 0)
				{
					break;
				}
				total += read;
				count -= read;
			}
			while (count > 0);
			if (total != array.Length)
			{
				byte[] trimmed = new byte[total];
				Buffer.BlockCopy(array, 0, trimmed, 0, total);
				array = trimmed;
			}
			return array;
		}
	}

	/// <summary>
	/// Open-addressing table with linear probing. The length stays a power of two so masking gives
	/// the slot, and it doubles once more than half the slots are used.
	/// </summary>
	internal sealed class StringCache
	{
		private CacheEntry[] entries;

		private int count;

		public StringCache()
		{
			entries = new CacheEntry[16];
		}

		/// <summary>
		/// Sizes for twice the expected count: 696 gives 2048 slots, so 696 entries never trigger
		/// Grow. If doubling overflows, 16 slots are used.
		/// </summary>
		public StringCache(int capacity)
		{
			int size = 16;
			capacity <<= 1;
			while (size < capacity && size > 0)
			{
				size <<= 1;
			}
			if (size < 0)
			{
				size = 16;
			}
			entries = new CacheEntry[size];
		}

		public int Count()
		{
			return count;
		}

		private void Grow()
		{
			CacheEntry[] oldEntries = entries;
			int oldLength = oldEntries.Length;
			int newLength = oldLength * 2;
			// Past the largest int size the table stops growing and fills beyond half.
			if (newLength <= 0)
			{
				return;
			}
			CacheEntry[] newEntries = new CacheEntry[newLength];
			int newCount = 0;
			for (int i = 0; i < oldLength; i++)
			{
				string value = oldEntries[i].Value;
				if (value == null)
				{
					continue;
				}
				int hash = oldEntries[i].Hash;
				int index = hash & (newLength - 1);
				while (true)
				{
					if (newEntries[index].Value == null)
					{
						newEntries[index].Value = value;
						newEntries[index].Hash = hash;
						newCount++;
						break;
					}
					index++;
					if (index >= newLength)
					{
						index = 0;
					}
				}
			}
			entries = newEntries;
			count = newCount;
		}

		public string Find(int hash)
		{
			CacheEntry[] table = entries;
			int length = table.Length;
			int index = hash & (length - 1);
			string result = null;
			while (true)
			{
				if (table[index].Hash == hash)
				{
					result = table[index].Value;
					break;
				}
				if (table[index].Value == null)
				{
					break;
				}
				index++;
				if (index >= length)
				{
					index = 0;
				}
			}
			return result;
		}

		public void Add(int hash, string value)
		{
			CacheEntry[] table = entries;
			int length = table.Length;
			int limit = length >> 1;
			int index = hash & (length - 1);
			while (true)
			{
				int existing = table[index].Hash;
				bool empty = table[index].Value == null;
				if (existing == hash || empty)
				{
					table[index].Value = value;
					if (empty)
					{
						table[index].Hash = hash;
						count++;
						if (count > limit)
						{
							Grow();
						}
					}
					return;
				}
				index++;
				if (index >= length)
				{
					index = 0;
				}
			}
		}

		internal struct CacheEntry
		{
			public int Hash;

			public string Value;
		}
	}
}
