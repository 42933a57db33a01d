/*
 * Maps interface and delegate type handles to what the interop layer needs for them: a constructor
 * for the RCW class and, where the type can be exposed to native code, a function returning its
 * CCW vtable. Registrations go into s_entries directly. Generic interface definitions go into
 * s_generics instead, and Find builds and caches a closed entry from them on first lookup. Find
 * runs the startup trigger before reading, so lookups see what that trigger registers. GetIid
 * takes an IID from the type's GUID, from a fixed string in s_projected, or, for a generic type,
 * from a SHA-1 hash of the WinRT signature that Signature builds recursively.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Reflection;
using global::System.Security.Cryptography;
using global::System.Text;

namespace System.Runtime.InteropServices
{
    /// <summary>
    /// The interop type table: for each interface that the library marshals, the RCW class to create
    /// for it and, for an interface that .NET objects are exposed through, the vtable of its CCW
    /// (its IID comes from GetIid).
    /// Filled by Mcg.StartupCodeTrigger.InternalInitialize().
    /// </summary>
    internal static class McgTypeTable
    {
        /// <summary>
        /// One registration. A null field means the type lacks that role, and CcwInterfaces drops
        /// any type whose GetCcwVtable is null.
        /// </summary>
        internal sealed class Entry
        {
            internal Func<__ComObject> CreateRcw;
            internal Func<IntPtr> GetCcwVtable;
            /// <summary>
            /// Set only by RegisterDelegate, which leaves CreateRcw and GetCcwVtable null.
            /// </summary>
            internal Type DelegateStubs;
        }

        /// <summary>
        /// Keyed by the closed type handle and guarded by locking itself; that same lock also
        /// guards s_generics.
        /// </summary>
        private static readonly Dictionary<RuntimeTypeHandle, Entry> s_entries = new Dictionary<RuntimeTypeHandle, Entry>();
        /// <summary>
        /// Per-handle cache of computed IIDs, so each type's signature is hashed at most once;
        /// guarded by locking itself.
        /// </summary>
        private static readonly Dictionary<RuntimeTypeHandle, Guid> s_iids = new Dictionary<RuntimeTypeHandle, Guid>();

        /// <summary>
        /// A second registration of the same type replaces the first entry. Leaving getCcwVtable at
        /// its null default makes the interface RCW-only.
        /// </summary>
        internal static void Register(Type interfaceType, Func<__ComObject> createRcw, Func<IntPtr> getCcwVtable = null)
        {
            lock (s_entries)
                s_entries[interfaceType.TypeHandle] = new Entry { CreateRcw = createRcw, GetCcwVtable = getCcwVtable };
        }

        /// <summary>A delegate type that crosses as a native function pointer: <paramref name="stubs"/> holds its
        /// ReverseDelegateStub, ReverseOpenStaticDelegateStub and NativeWrapperDelegate.</summary>
        internal static void RegisterDelegate(Type delegateType, Type stubs)
        {
            lock (s_entries)
                s_entries[delegateType.TypeHandle] = new Entry { DelegateStubs = stubs };
        }

        /// <summary>A generic interface: each of its instantiations gets the instantiation of <paramref name="rcwClass"/>
        /// (a generic class of the same arity) as its RCW class, and the CCW vtable <paramref name="getCcwVtable"/> gives.</summary>
        internal static void RegisterGeneric(Type interfaceDefinition, Type rcwClass, Func<IntPtr> getCcwVtable)
        {
            // s_generics shares s_entries' lock because Find reads both tables while holding that
            // lock.
            lock (s_entries)
                s_generics[interfaceDefinition] = new KeyValuePair<Type, Func<IntPtr>>(rcwClass, getCcwVtable);
        }

        private static readonly Dictionary<Type, KeyValuePair<Type, Func<IntPtr>>> s_generics = new Dictionary<Type, KeyValuePair<Type, Func<IntPtr>>>();

        /// <summary>
        /// Returns null when the type is neither registered directly nor a closed instance of a
        /// registered generic definition.
        /// </summary>
        internal static Entry Find(RuntimeTypeHandle interfaceType)
        {
            // Ensures the startup registrations have run before the tables are read.
            global::Mcg.StartupCodeTrigger.Initialize();
            lock (s_entries)
            {
                Entry entry;
                if (s_entries.TryGetValue(interfaceType, out entry))
                    return entry;
                Type type = Type.GetTypeFromHandle(interfaceType);
                KeyValuePair<Type, Func<IntPtr>> generic;
                // A non-generic type, or a generic one whose definition was not registered, has no
                // entry.
                if (!type.IsGenericType || !s_generics.TryGetValue(type.GetGenericTypeDefinition(), out generic))
                    return null;
                // Example: with rcwClass R<> registered for IList<>, a lookup of IList<string>
                // builds R<string>.
                Type rcwClass = generic.Key.MakeGenericType(type.GetGenericArguments());
                // RCW creation goes through Activator.CreateInstance, so the closed RCW class
                // needs a parameterless constructor.
                entry = new Entry { CreateRcw = () => (__ComObject)Activator.CreateInstance(rcwClass), GetCcwVtable = generic.Value };
                // Cached under the closed handle, so the next Find for this type returns at the
                // first lookup without using reflection.
                s_entries[interfaceType] = entry;
                return entry;
            }
        }

        /// <summary>The CCW-exposable interface with IID <paramref name="iid"/>, if <paramref name="target"/> implements it.</summary>
        internal static bool FindCcwInterface(Guid iid, object target, out RuntimeTypeHandle interfaceType, out IntPtr vtable)
        {
            // CcwInterfaces keeps only types that have a CCW vtable, so Find below returns an
            // entry with GetCcwVtable set. The first match in CcwInterfaces order wins.
            foreach (Type type in CcwInterfaces(target))
            {
                if (GetIid(type.TypeHandle) == iid)
                {
                    interfaceType = type.TypeHandle;
                    vtable = Find(interfaceType).GetCcwVtable();
                    return true;
                }
            }
            // The out parameters must be assigned on the failure path; callers get a default
            // handle and a zero vtable.
            interfaceType = default(RuntimeTypeHandle);
            vtable = IntPtr.Zero;
            return false;
        }

        /// <summary>The IIDs of the CCW-exposable interfaces that <paramref name="target"/> implements.</summary>
        internal static List<Guid> GetCcwIids(object target)
        {
            // The order follows CcwInterfaces, so a delegate's own IID comes first.
            List<Guid> iids = new List<Guid>();
            foreach (Type type in CcwInterfaces(target))
                iids.Add(GetIid(type.TypeHandle));
            return iids;
        }

        // Per class of .NET object, the types its CCW answers for, found once.
        private static readonly Dictionary<Type, Type[]> s_ccwInterfaces = new Dictionary<Type, Type[]>();

        /// <summary>The types that have a CCW vtable among those a CCW of <paramref name="target"/> may answer for: its
        /// interfaces, and a delegate's own type.</summary>
        private static Type[] CcwInterfaces(object target)
        {
            // Cached per runtime class rather than per object, since the result depends only on
            // the type.
            Type targetType = target.GetType();
            Type[] types;
            lock (s_ccwInterfaces)
            {
                if (s_ccwInterfaces.TryGetValue(targetType, out types))
                    return types;
            }
            // The lock is not held while computing, so two threads may compute the same class at
            // once; the later store replaces the earlier one.
            List<Type> exposed = new List<Type>();
            if (target is Delegate)
                exposed.Add(targetType);
            exposed.AddRange(targetType.GetInterfaces());
            // A type stays only if Find gives it an entry with a CCW vtable. Going through Find
            // also resolves generic interface instantiations via s_generics.
            exposed.RemoveAll(type => { Entry entry = Find(type.TypeHandle); return entry == null || entry.GetCcwVtable == null; });
            types = exposed.ToArray();
            lock (s_ccwInterfaces)
                s_ccwInterfaces[targetType] = types;
            return types;
        }

        /// <summary>The IID of an interface: its [Guid], or for a parameterized WinRT interface the WinRT SHA-1 rule.</summary>
        internal static Guid GetIid(RuntimeTypeHandle interfaceType)
        {
            lock (s_iids)
            {
                Guid iid;
                if (!s_iids.TryGetValue(interfaceType, out iid))
                {
                    Type type = Type.GetTypeFromHandle(interfaceType);
                    string projected;
                    // Generic types are always hashed, even projected ones such as IList<T>, whose
                    // fixed string only appears inside the signature. Non-generic types use their
                    // s_projected string if listed (for example the non-generic IList) and
                    // otherwise the type's GUID.
                    iid = type.IsGenericType ? ParameterizedIid(Signature(type))
                        : s_projected.TryGetValue(type, out projected) ? new Guid(projected) : type.GUID;
                    s_iids[interfaceType] = iid;
                }
                return iid;
            }
        }

        /// <summary>
        /// A fixed 16-byte prefix that is hashed ahead of every signature.
        /// </summary>
        private static readonly byte[] s_pinterfaceNamespace = { 0x11, 0xf4, 0x7a, 0xd5, 0x7b, 0x73, 0x42, 0xc0, 0xab, 0xae, 0x87, 0x8b, 0x1e, 0x16, 0xad, 0xee };

        /// <summary>
        /// Builds a name-based version-5 UUID, as RFC 4122 defines it, from the SHA-1 hash of the
        /// prefix followed by the UTF-8 bytes of the signature.
        /// </summary>
        internal static Guid ParameterizedIid(string signature)
        {
            byte[] sig = Encoding.UTF8.GetBytes(signature);
            byte[] data = new byte[s_pinterfaceNamespace.Length + sig.Length];
            Buffer.BlockCopy(s_pinterfaceNamespace, 0, data, 0, s_pinterfaceNamespace.Length);
            Buffer.BlockCopy(sig, 0, data, s_pinterfaceNamespace.Length, sig.Length);
            byte[] hash = SHA1.HashData(data);
            // Keeps the low nibble and sets the version to 5: a hash byte of 0xA3 becomes 0x53.
            hash[6] = (byte)((hash[6] & 0x0F) | 0x50);
            // Sets the variant bits to binary 10: a hash byte of 0xFF becomes 0xBF.
            hash[8] = (byte)((hash[8] & 0x3F) | 0x80);
            // Only the first 16 of the 20 hash bytes are used. They are read big-endian, so byte 0
            // becomes the first hex pair of the GUID's string form.
            return new Guid(new ReadOnlySpan<byte>(hash, 0, 16), bigEndian: true);
        }

        // The WinRT interfaces that .NET collection interfaces are projected from.
        private static readonly Dictionary<Type, string> s_projected = new Dictionary<Type, string>
        {
            { typeof(IList<>), "913337e9-11a1-4345-a3a2-4e7f956e222d" },              // IVector<T>
            { typeof(IReadOnlyList<>), "bbe1fa4c-b0e3-4583-baef-1f1b2e483e56" },      // IVectorView<T>
            { typeof(IEnumerable<>), "faa585ea-6214-4217-afda-7f46de5869b3" },        // IIterable<T>
            { typeof(IDictionary<,>), "3c2925fe-8519-45c1-aa79-197b6718c1c1" },       // IMap<K,V>
            { typeof(IReadOnlyDictionary<,>), "e480ce40-a338-4ada-adcf-272272e48cb9" },// IMapView<K,V>
            { typeof(KeyValuePair<,>), "02b51929-c1c4-4a7e-8940-0312b5c18500" },      // IKeyValuePair<K,V>
            { typeof(global::System.Collections.IList), "393de7de-6fd0-4c0d-bb71-47244a113e93" },       // IBindableVector
            { typeof(global::System.Collections.IEnumerable), "036d2c08-df29-41af-8aa2-d774be62ba6f" }, // IBindableIterable
            { typeof(global::System.Collections.Specialized.INotifyCollectionChanged), "28b167d5-1a31-465b-9b25-d5c3ae686c40" },
            { typeof(global::System.Collections.Specialized.NotifyCollectionChangedEventHandler), "ca10b37c-f382-4591-8557-5e24965279b0" },
        };

        /// <summary>
        /// Signatures for types written as WinRT fundamental or built-in types. An Exception is
        /// written as the HResult struct, which matches how the IList&lt;Exception&gt; stubs move
        /// its elements as HRESULTs.
        /// </summary>
        private static readonly Dictionary<Type, string> s_fundamental = new Dictionary<Type, string>
        {
            { typeof(sbyte), "i1" }, { typeof(byte), "u1" }, { typeof(short), "i2" }, { typeof(ushort), "u2" },
            { typeof(int), "i4" }, { typeof(uint), "u4" }, { typeof(long), "i8" }, { typeof(ulong), "u8" },
            { typeof(float), "f4" }, { typeof(double), "f8" }, { typeof(bool), "b1" }, { typeof(char), "c2" },
            { typeof(string), "string" }, { typeof(object), "cinterface(IInspectable)" }, { typeof(Guid), "g16" },
            { typeof(Exception), "struct(Windows.Foundation.HResult;i4)" },
            { typeof(DateTimeOffset), "struct(Windows.Foundation.DateTime;i8)" },
            { typeof(TimeSpan), "struct(Windows.Foundation.TimeSpan;i8)" },
            { typeof(Type), "struct(Windows.UI.Xaml.Interop.TypeName;string;enum(Windows.UI.Xaml.Interop.TypeKind;i4))" },
        };

        /// <summary>The WinRT type signature of <paramref name="type"/>.</summary>
        internal static string Signature(Type type)
        {
            string sig;
            // The order of checks matters: fundamental types, then non-generic projected types,
            // then generic instantiations, enums, delegates and structs. Any other type is finally
            // written as an interface by its GUID.
            if (s_fundamental.TryGetValue(type, out sig))
                return sig;
            if (s_projected.TryGetValue(type, out sig))
                return typeof(Delegate).IsAssignableFrom(type) ? "delegate({" + sig + "})" : "{" + sig + "}";
            if (type.IsGenericType)
            {
                Type definition = type.GetGenericTypeDefinition();
                StringBuilder builder = new StringBuilder("pinterface({");
                // Example: IList<int> finds IList<> in s_projected and gives
                // pinterface({913337e9-11a1-4345-a3a2-4e7f956e222d};i4). An unlisted definition
                // uses its GUID in Guid's default lowercase hyphenated form.
                builder.Append(s_projected.TryGetValue(definition, out sig) ? sig : definition.GUID.ToString());
                builder.Append('}');
                // Arguments recurse, so nested generic arguments give nested pinterface(...)
                // signatures.
                foreach (Type argument in type.GetGenericArguments())
                    builder.Append(';').Append(Signature(argument));
                return builder.Append(')').ToString();
            }
            // Written with the enum's full name and its underlying type's signature, for example
            // enum(N.E;i4) for an int-based enum.
            if (type.IsEnum)
                return "enum(" + type.FullName + ";" + Signature(Enum.GetUnderlyingType(type)) + ")";
            if (typeof(Delegate).IsAssignableFrom(type))
                return "delegate({" + type.GUID + "})";
            // Any other value type is written as a struct of each of its instance fields, public
            // or not, in the order GetFields returns them.
            if (type.IsValueType)
            {
                StringBuilder builder = new StringBuilder("struct(").Append(type.FullName);
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    builder.Append(';').Append(Signature(field.FieldType));
                return builder.Append(')').ToString();
            }
            // Remaining types, such as non-generic interfaces and classes, are written as their
            // GUID in braces.
            return "{" + type.GUID + "}";
        }
    }
}
