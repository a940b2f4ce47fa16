/// <summary>
/// Derives a 64-bit key from the executing assembly's identity and from the metadata tokens of its
/// own nested types, keeps it encrypted in a KeyStore, and returns it only to callers inside the
/// same assembly. GetKey checks the calling assembly and walks the stack through IsTrustedCaller;
/// under a lock it then asks the store for the cached value. A zero from the store makes GetKey
/// hash the public key token, the UTF-16 name and interleaved token bytes, then write the result
/// back. PartA to PartF fold their types' tokens through Mix, so any change that shifts those
/// tokens changes the key.
/// </summary>
internal static class XLoader
{
    /// <summary>
    /// Shared by every caller; GetKey locks on it so only one thread derives and writes the key at
    /// a time.
    /// </summary>
    private static KeyStore keyStore = new KeyStore();

    /// <summary>
    /// Returns 0 to callers outside this assembly or failing the stack check. NoInlining keeps this
    /// frame on the stack, so GetCallingAssembly and the frame index in IsCalledFromOwnAssembly see
    /// the real caller.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static long GetKey()
    {
        global::System.Reflection.Assembly assembly = global::System.Reflection.Assembly.GetCallingAssembly();
        if (!ReferenceEquals(assembly, typeof(XLoader).Assembly)
            || !IsTrustedCaller())
        {
            return 0;
        }

        KeyStore dataStore = keyStore;
        lock (dataStore)
        {
            long kb = dataStore.Read();

            if (kb == 0)
            {
                assembly = global::System.Reflection.Assembly.GetExecutingAssembly();
                global::System.Collections.Generic.List<byte> bytes = new global::System.Collections.Generic.List<byte>();
                global::System.Reflection.AssemblyName assemblyName;
                try
                {
                    assemblyName = assembly.GetName();
                }
                catch
                {
                    // If GetName throws, the name is parsed from FullName instead, so the hashed
                    // inputs still come from the same identity.
                    assemblyName = new global::System.Reflection.AssemblyName(assembly.FullName);
                }

                byte[] publicTokenBytes = assemblyName.GetPublicKeyToken();
                // An empty token, as on an unsigned assembly, is treated like null, and only the
                // name and type tokens feed the hash.
                if (publicTokenBytes != null
                    && publicTokenBytes.Length == 0)
                {
                    publicTokenBytes = null;
                }

                if (publicTokenBytes != null)
                {
                    bytes.AddRange(publicTokenBytes);
                }

                bytes.AddRange(global::System.Text.Encoding.Unicode.GetBytes(assemblyName.Name));

                int token = GetMetadataToken(typeof(XLoader));
                // PartB.Value pulls in PartA, PartF, PartC, PartE and PartD in turn; the chain
                // ends at PartD, which reads only metadata tokens, so the recursion terminates.
                int typeToken = PartB.Value();
                // The eight bytes alternate between the two tokens, and the shift order sets where
                // each byte sits.
                bytes.Add((byte)(token >> 24));
                bytes.Add((byte)(typeToken >> 16));
                bytes.Add((byte)(token >> 8));
                bytes.Add((byte)typeToken);
                bytes.Add((byte)(token >> 16));
                bytes.Add((byte)(typeToken >> 8));
                bytes.Add((byte)token);
                bytes.Add((byte)(typeToken >> 24));
                int count = bytes.Count;
                ulong hashvalue = 0;

                // Each byte is added and then stirred; for a first byte of 1 the hash becomes 1 +
                // (1 << 20) = 1048577, then 1048577 ^ 256 = 1048833. The unsigned arithmetic wraps
                // instead of throwing.
                for (int i = 0; i != count; ++i)
                {
                    hashvalue += bytes[i];
                    hashvalue += hashvalue << 20;
                    hashvalue ^= hashvalue >> 12;
                    // Each input byte is cleared once it has been hashed, so the list holds no
                    // identity bytes afterwards.
                    bytes[i] = 0;
                }

                hashvalue += hashvalue << 6;
                hashvalue ^= hashvalue >> 22;
                hashvalue += hashvalue << 30;
                kb = (long)hashvalue;
                kb = kb ^ 1126169539502757527;
                dataStore.Write(kb);
            }

            return kb;
        }
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static bool IsTrustedCaller()
    {
        if (!IsCalledFromOwnAssembly())
        {
            return false;
        }
        return true;
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static bool IsCalledFromOwnAssembly()
    {
        // Frame 0 is this method, 1 IsTrustedCaller and 2 GetKey, Read or Write, so frame 3 is
        // whoever called that public entry; NoInlining on each keeps this count fixed.
        global::System.Diagnostics.StackTrace stackTrace = new global::System.Diagnostics.StackTrace();
        global::System.Diagnostics.StackFrame frame = stackTrace.GetFrame(3);
        global::System.Reflection.MethodBase executingMethodBase = frame == null ? null : frame.GetMethod();
        global::System.Type methodDeclaringType = executingMethodBase == null ? null : executingMethodBase.DeclaringType;
        // A frame declared by RuntimeMethodHandle is rejected, so the check fails whenever that
        // type sits at the inspected depth.
        if (ReferenceEquals(methodDeclaringType, typeof(global::System.RuntimeMethodHandle)))
        {
            return false;
        }
        if (methodDeclaringType == null)
        {
            return false;
        }

        if (!ReferenceEquals(methodDeclaringType.Assembly, typeof(XLoader).Assembly))
        {
            return false;
        }

        return true;
    }

    private static int GetMetadataToken(global::System.Type type)
    {
        return type.MetadataToken;
    }

    #region Nested type: PartA

    private sealed class PartA
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int Value()
        {
            return Mix.MixA(GetMetadataToken(typeof(PartA)), Mix.MixC(Mix.MixB(GetMetadataToken(typeof(PartF)), GetMetadataToken(typeof(PartB))), Mix.MixC(GetMetadataToken(typeof(PartC)) ^ -1046368048, PartF.Value())));
        }
    }

    #endregion

    #region Nested type: PartB

    private sealed class PartB
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int Value()
        {
            return Mix.MixC(Mix.MixB(GetMetadataToken(typeof(PartE)), Mix.MixC(GetMetadataToken(typeof(PartB)), GetMetadataToken(typeof(PartF)))), PartA.Value());
        }
    }

    #endregion

    #region Nested type: PartC

    private sealed class PartC
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int Value()
        {
            return Mix.MixC(Mix.MixA(PartE.Value() ^ 527758446, GetMetadataToken(typeof(PartD))), Mix.MixB(GetMetadataToken(typeof(PartB)) ^ GetMetadataToken(typeof(PartA)), -1179145764));
        }
    }

    #endregion

    #region Nested type: PartD

    private sealed class PartD
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int Value()
        {
            return Mix.MixC(GetMetadataToken(typeof(PartD)), Mix.MixA(GetMetadataToken(typeof(PartB)), Mix.MixB(GetMetadataToken(typeof(PartE)), Mix.MixC(GetMetadataToken(typeof(PartC)), Mix.MixA(GetMetadataToken(typeof(PartF)), GetMetadataToken(typeof(PartA)))))));
        }
    }

    #endregion

    #region Nested type: PartE

    private sealed class PartE
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int Value()
        {
            return Mix.MixA(GetMetadataToken(typeof(PartC)), GetMetadataToken(typeof(PartD)) ^ Mix.MixB(GetMetadataToken(typeof(PartE)), Mix.MixC(GetMetadataToken(typeof(PartA)), PartD.Value())));
        }
    }

    #endregion

    #region Nested type: KeyStore

    /// <summary>
    /// Holds the key only in encrypted form as two 32-bit halves; Write runs 32 rounds with a fixed
    /// four-word key schedule, and Read runs the same rounds backwards.
    /// </summary>
    private sealed class KeyStore
    {
        private int lowWord;
        private int highWord;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal long Read()
        {
            global::System.Reflection.Assembly assembly = global::System.Reflection.Assembly.GetCallingAssembly();
            if (!ReferenceEquals(assembly, typeof(KeyStore).Assembly))
            {
                // A failed caller check gets a fixed value instead of the decrypted key, and the
                // stored halves are not touched.
                return 2918384;
            }

            if (!IsTrustedCaller())
            {
                return 2918384;
            }

            int[] secureKeys = new int[]{0x11111111, 0x22222222, 0x33333333, 0x44444444};
            int secret_z = lowWord;
            int secret_y = highWord;
            int delta = -1640531527;
            // The starting sum must equal the value Write's sum reaches after 32 rounds; otherwise
            // Read would not invert Write.
            int sum = -957401312;
            int rounds = 32;

            for (int i = 0; i != rounds; ++i)
            {
                // Shifts bind before + and + before ^, and sum >> 11 & 3 picks one of the four key
                // words.
                secret_y -= (secret_z << 4 ^ secret_z >> 5) + secret_z ^ sum + secureKeys[sum >> 11 & 3];
                sum -= delta;
                secret_z -= (secret_y << 4 ^ secret_y >> 5) + secret_y ^ sum + secureKeys[sum & 3];
            }

            // The key schedule is wiped once it has been used.
            for (int i = 0; i != secureKeys.Length; ++i)
            {
                secureKeys[i] = 0;
            }

            // Casting secret_z through uint stops sign extension; a negative low half would
            // otherwise set all 32 upper bits and overwrite secret_y.
            ulong kb = (ulong)secret_y << 32;
            kb |= (uint)secret_z;

            return (long)kb;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Write(long kb)
        {
            global::System.Reflection.Assembly assembly = global::System.Reflection.Assembly.GetCallingAssembly();
            if (!ReferenceEquals(assembly, typeof(KeyStore).Assembly))
            {
                return;
            }

            if (!IsTrustedCaller())
            {
                return;
            }

            int[] secureKeys = new int[]{0x11111111, 0x22222222, 0x33333333, 0x44444444};
            int delta = -1640531527;
            // The low 32 bits become secret_z and the high 32 bits secret_y, matching how Read
            // reassembles them.
            int secret_z = (int)kb;
            int secret_y = (int)(kb >> 32);
            int sum = 0;
            int rounds = 32;
            
            for (int i = 0; i != rounds; ++i)
            {
                secret_z += (secret_y << 4 ^ secret_y >> 5) + secret_y ^ sum + secureKeys[sum & 3];
                sum += delta;
                secret_y += (secret_z << 4 ^ secret_z >> 5) + secret_z ^ sum + secureKeys[sum >> 11 & 3];
            }

            for (int i = 0; i != secureKeys.Length; ++i)
            {
                secureKeys[i] = 0;
            }

            lowWord = secret_z;
            highWord = secret_y;
        }
    }

    #endregion

    #region Nested type: PartF

    private sealed class PartF
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int Value()
        {
            return Mix.MixB(Mix.MixB(PartC.Value(), Mix.MixA(GetMetadataToken(typeof(PartF)), PartE.Value())), GetMetadataToken(typeof(PartA)));
        }
    }

    #endregion

    /// <summary>
    /// Because + binds tighter than ^, MixA(left, right) is left ^ (right + constant); e.g. MixA(1,
    /// 2) = 1 ^ 997853918 = 997853919. Overflow wraps in the default unchecked context.
    /// </summary>
    private static class Mix
    {
        internal static int MixA(int left, int right)
        {
            return left ^ right + 997853916;
        }

        internal static int MixB(int left, int right)
        {
            return left - 154412760 ^ right + 1544209989;
        }

        internal static int MixC(int left, int right)
        {
            return left ^ right + 1801022166 ^ left - right;
        }
    }
}
