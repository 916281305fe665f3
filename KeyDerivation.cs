using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

internal static class KeyDerivation
{
	private static TeaKeyStore store = new TeaKeyStore();

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static long ComputeAssemblyHash()
	{
		if (Assembly.GetCallingAssembly() != typeof(KeyDerivation).Assembly || !CheckCaller())
		{
			return 0L;
		}
		lock (store)
		{
			long hash = store.LoadState();
			// Zero means nothing is cached yet, so a hash that comes out as zero is recomputed on
			// every call.
			if (hash == 0L)
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				List<byte> bytes = new List<byte>();
				AssemblyName assemblyName;
				try
				{
					assemblyName = executingAssembly.GetName();
				}
				catch
				{
					assemblyName = new AssemblyName(executingAssembly.FullName);
				}
				byte[] token = assemblyName.GetPublicKeyToken();
				// An empty public key token counts as none, so only the name and the tokens feed
				// the hash.
				if (token != null && token.Length == 0)
				{
					token = null;
				}
				if (token != null)
				{
					bytes.AddRange(token);
				}
				bytes.AddRange(Encoding.Unicode.GetBytes(assemblyName.Name));
				int typeToken = GetMetadataToken(typeof(KeyDerivation));
				int probe = ProbeC.ComputeC();
				// The interleaving order is part of the hash, and reordering these bytes changes
				// the result.
				bytes.Add((byte)(typeToken >> 24));
				bytes.Add((byte)(probe >> 16));
				bytes.Add((byte)(typeToken >> 8));
				bytes.Add((byte)probe);
				bytes.Add((byte)(typeToken >> 16));
				bytes.Add((byte)(probe >> 8));
				bytes.Add((byte)typeToken);
				bytes.Add((byte)(probe >> 24));
				int count = bytes.Count;
				ulong accumulator = 0uL;
				for (int i = 0; i != count; i++)
				{
					accumulator += bytes[i];
					accumulator += accumulator << 20;
					accumulator ^= accumulator >> 12;
					// Each input byte is cleared after it is mixed in.
					bytes[i] = 0;
				}
				// The final shifts spread the last bytes' influence across all 64 bits.
				accumulator += accumulator << 6;
				accumulator ^= accumulator >> 22;
				accumulator += accumulator << 30;
				hash = (long)accumulator;
				hash ^= -2752934620784624310L;
				store.SaveState(hash);
			}
			return hash;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static bool CheckCaller()
	{
		// NoInlining on these methods keeps the stack depth fixed for the frame-3 check.
		if (!IsCalledFromOwnAssembly())
		{
			return false;
		}
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static bool IsCalledFromOwnAssembly()
	{
		StackTrace stackTrace = new StackTrace();
		// Frame 3 is the caller of ComputeAssemblyHash, LoadState or SaveState, counted past this
		// method, CheckCaller and that method.
		StackFrame frame = stackTrace.GetFrame(3);
		MethodBase methodBase = frame?.GetMethod();
		Type type = methodBase?.DeclaringType;
		// A reflection-invoked frame is rejected.
		if (type == typeof(RuntimeMethodHandle))
		{
			return false;
		}
		if (type == null)
		{
			return false;
		}
		if (type.Assembly != typeof(KeyDerivation).Assembly)
		{
			return false;
		}
		return true;
	}

	private static int GetMetadataToken(Type type)
	{
		return type.MetadataToken;
	}

	private static class Mixer
	{
		/// <summary>
		/// Overflow wraps, because the arithmetic is unchecked.
		/// </summary>
		internal static int CombineFirst(int left, int right)
		{
			return left ^ (right + 295435856);
		}

		internal static int CombineSecond(int left, int right)
		{
			return (left - 1946758577) ^ (right + 1064741794);
		}

		internal static int CombineThird(int left, int right)
		{
			return left ^ ((right + 82182631) ^ (left - right));
		}
	}

	private sealed class ProbeA
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeA()
		{
			return Mixer.CombineFirst(GetMetadataToken(typeof(ProbeD)), GetMetadataToken(typeof(ProbeE)) ^ Mixer.CombineSecond(GetMetadataToken(typeof(ProbeA)), Mixer.CombineThird(GetMetadataToken(typeof(ProbeF)), ProbeE.ComputeE())));
		}
	}

	private sealed class ProbeB
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeB()
		{
			return Mixer.CombineSecond(Mixer.CombineSecond(ProbeD.ComputeD(), Mixer.CombineFirst(GetMetadataToken(typeof(ProbeB)), ProbeA.ComputeA())), GetMetadataToken(typeof(ProbeF)));
		}
	}

	private sealed class ProbeC
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeC()
		{
			return Mixer.CombineThird(Mixer.CombineSecond(GetMetadataToken(typeof(ProbeA)), Mixer.CombineThird(GetMetadataToken(typeof(ProbeC)), GetMetadataToken(typeof(ProbeB)))), ProbeF.ComputeF());
		}
	}

	private sealed class ProbeD
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeD()
		{
			return Mixer.CombineThird(Mixer.CombineFirst(ProbeA.ComputeA() ^ 527758446, GetMetadataToken(typeof(ProbeE))), Mixer.CombineSecond(GetMetadataToken(typeof(ProbeC)) ^ GetMetadataToken(typeof(ProbeF)), 1054189515));
		}
	}

	private sealed class ProbeE
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeE()
		{
			return Mixer.CombineThird(GetMetadataToken(typeof(ProbeE)), Mixer.CombineFirst(GetMetadataToken(typeof(ProbeC)), Mixer.CombineSecond(GetMetadataToken(typeof(ProbeA)), Mixer.CombineThird(GetMetadataToken(typeof(ProbeD)), Mixer.CombineFirst(GetMetadataToken(typeof(ProbeB)), GetMetadataToken(typeof(ProbeF)))))));
		}
	}

	private sealed class ProbeF
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ComputeF()
		{
			return Mixer.CombineFirst(GetMetadataToken(typeof(ProbeF)), Mixer.CombineThird(Mixer.CombineSecond(GetMetadataToken(typeof(ProbeB)), GetMetadataToken(typeof(ProbeC))), Mixer.CombineThird(GetMetadataToken(typeof(ProbeD)) ^ 464583467, ProbeB.ComputeB())));
		}
	}

	private sealed class TeaKeyStore
	{
		private int encodedLow;

		private int encodedHigh;

		internal TeaKeyStore()
		{
			SaveState(0L);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal long LoadState()
		{
			// Foreign callers get a fixed nonzero value instead of the stored one.
			if (Assembly.GetCallingAssembly() != typeof(TeaKeyStore).Assembly)
			{
				return 2918384L;
			}
			if (!CheckCaller())
			{
				return 2918384L;
			}
			int[] key = new int[4];
			key[3] = 1648049949;
			key[1] = -1413919314;
			key[2] = -29790657;
			key[0] = 384638505;
			int low = encodedLow;
			int high = encodedHigh;
			// This undoes SaveState, and the key words must match it. The start sum is 32 ×
			// 0x9E3779B9, which wraps to 0xC6EF3720 (-957401312).
			int delta = -1640531527;
			int sum = -957401312;
			for (int round = 0; round != 32; round++)
			{
				high -= (((low << 4) ^ (low >> 5)) + low) ^ (sum + key[(sum >> 11) & 3]);
				sum -= delta;
				low -= (((high << 4) ^ (high >> 5)) + high) ^ (sum + key[sum & 3]);
			}
			for (int i = 0; i != 4; i++)
			{
				key[i] = 0;
			}
			ulong state = (ulong)high << 32;
			state |= (uint)low;
			return (long)state;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SaveState(long value)
		{
			if (Assembly.GetCallingAssembly() != typeof(TeaKeyStore).Assembly)
			{
				return;
			}
			if (!CheckCaller())
			{
				return;
			}
			int[] key = new int[4];
			key[1] = -1413919314;
			key[0] = 384638505;
			key[2] = -29790657;
			key[3] = 1648049949;
			int delta = -1640531527;
			int low = (int)value;
			int high = (int)(value >> 32);
			int sum = 0;
			for (int round = 0; round != 32; round++)
			{
				low += (((high << 4) ^ (high >> 5)) + high) ^ (sum + key[sum & 3]);
				sum += delta;
				high += (((low << 4) ^ (low >> 5)) + low) ^ (sum + key[(sum >> 11) & 3]);
			}
			for (int i = 0; i != 4; i++)
			{
				key[i] = 0;
			}
			encodedLow = low;
			encodedHigh = high;
		}
	}
}
