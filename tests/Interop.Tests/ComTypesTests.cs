/*
 * Checks that the marshaller's RCWs for the COM interfaces in
 * System.Runtime.InteropServices.ComTypes pass arguments and results both ways against host-made
 * objects: bind contexts, the running object table, item monikers, memory streams and their
 * enumerators. Each helper creates a host object, asserts that the creating call returned 0, and
 * wraps the pointer through Rcws, which drops the host's reference. Members that return an HRESULT
 * as int are checked for 0, S_FALSE or a named error code, while failures of other members surface
 * as exceptions whose HResult the last test checks. The class is unsafe so that addresses of
 * locals can be passed as the optional out-count pointers.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using StandIn;
using Xunit;

namespace Interop.Tests
{
    // COM bind contexts, the running object table, monikers and streams through their RCWs.
    public unsafe class ComTypesTests
    {
        const int S_FALSE = 1;
        const int MK_E_UNAVAILABLE = unchecked((int)0x800401E3);

        static ComTypesTests()
        {
            Host.Attach(typeof(McgMarshal).Assembly);
        }

        /// <summary>
        /// Checking hr first makes a failed create fail at this call instead of later through a bad
        /// pointer.
        /// </summary>
        static T Wrap<T>(int hr, IntPtr native)
        {
            Assert.Equal(0, hr);
            return Rcws.Wrap<T>(native);
        }

        static IBindCtx BindCtx() { IntPtr p; return Wrap<IBindCtx>(Host.CreateBindCtx(0, out p), p); }
        /// <summary>
        /// Display names come out as the "!" delimiter followed by the item, for example "!thing".
        /// </summary>
        static IMoniker Moniker(string item) { IntPtr p; return Wrap<IMoniker>(Host.CreateItemMoniker("!", item, out p), p); }
        /// <summary>
        /// A new stream created with no memory handle, so it starts empty.
        /// </summary>
        static IStream Stream() { IntPtr p; return Wrap<IStream>(Host.CreateStreamOnHGlobal(IntPtr.Zero, true, out p), p); }

        static string DisplayName(IMoniker moniker)
        {
            string name;
            // A fresh bind context for each call, with no left moniker.
            moniker.GetDisplayName(BindCtx(), null, out name);
            return name;
        }

        [Fact]
        public void BindContextThroughItsRcw()
        {
            IBindCtx bc = BindCtx();
            // cbStruct 16 is the size of BIND_OPTS's four 4-byte fields; the read below sets it
            // too, so the callee knows the size.
            var options = new BIND_OPTS { cbStruct = 16, grfFlags = 1, grfMode = 0x12, dwTickCountDeadline = 500 };
            bc.SetBindOptions(ref options);
            var read = new BIND_OPTS { cbStruct = 16 };
            bc.GetBindOptions(ref read);
            // Struct equality compares all four fields, so every option must round-trip.
            Assert.Equal(options, read);

            var first = new object();
            bc.RegisterObjectParam("first", first);
            bc.RegisterObjectParam("second", "boxed");
            object back;
            bc.GetObjectParam("first", out back);
            // The managed object comes back as the same instance, not a copy, after going out
            // through a CCW and back.
            Assert.Same(first, back);
            bc.GetObjectParam("second", out back);
            Assert.Equal("boxed", back);

            IEnumString keys;
            bc.EnumObjectParam(out keys);
            var names = new string[2];
            // A null fetched pointer is passed while asking for a single item.
            Assert.Equal(0, keys.Next(1, names, IntPtr.Zero));
            IEnumString copy;
            // The clone is taken after one item was read, so it starts at the second key.
            keys.Clone(out copy);
            // Only one key remains, so skipping 5 returns S_FALSE.
            Assert.Equal(S_FALSE, keys.Skip(5));
            keys.Reset();
            int fetched;
            Assert.Equal(0, keys.Next(2, names, (IntPtr)(&fetched)));
            Assert.Equal(2, fetched);
            // The enumeration order is not relied on; the names are sorted ordinally before
            // comparing.
            Assert.Equal(new[] { "first", "second" }, names.OrderBy(n => n, StringComparer.Ordinal));
            // The clone had one key left, so asking for two returns S_FALSE with fetched 1.
            Assert.Equal(S_FALSE, copy.Next(2, names, (IntPtr)(&fetched)));
            Assert.Equal(1, fetched);

            Assert.Equal(0, bc.RevokeObjectParam("first"));
            // A second revoke finds nothing and returns S_FALSE instead of failing.
            Assert.Equal(S_FALSE, bc.RevokeObjectParam("first"));

            bc.RegisterObjectBound(first);
            bc.RevokeObjectBound(first);
            bc.RegisterObjectBound(first);
            // Register, revoke and register again must all succeed; ReleaseBoundObjects then drops
            // what is still bound.
            bc.ReleaseBoundObjects();
            IRunningObjectTable rot;
            bc.GetRunningObjectTable(out rot);
            Assert.NotNull(rot);
        }

        [Fact]
        public void RunningObjectTableThroughItsRcw()
        {
            IRunningObjectTable rot;
            BindCtx().GetRunningObjectTable(out rot);
            IMoniker name = Moniker("rot-entry");
            var target = new object();

            // The returned cookie is what NoteChangeTime and Revoke need later.
            int cookie = rot.Register(0, target, name);
            // A new moniker with the same item is found, so lookup goes by moniker equality, not
            // by instance.
            Assert.Equal(0, rot.IsRunning(Moniker("rot-entry")));
            object running;
            Assert.Equal(0, rot.GetObject(name, out running));
            Assert.Same(target, running);
            var time = new FILETIME { dwLowDateTime = 12345, dwHighDateTime = 0x01d00000 };
            // The arbitrary FILETIME must come back unchanged from GetTimeOfLastChange.
            rot.NoteChangeTime(cookie, ref time);
            FILETIME changed;
            Assert.Equal(0, rot.GetTimeOfLastChange(name, out changed));
            Assert.Equal(time, changed);

            IEnumMoniker monikers;
            rot.EnumRunning(out monikers);
            var found = new IMoniker[1];
            bool listed = false;
            // The table may hold other entries, so every moniker is checked for the display name.
            while (monikers.Next(1, found, IntPtr.Zero) == 0)
                listed |= DisplayName(found[0]) == "!rot-entry";
            Assert.True(listed);
            monikers.Reset();
            IEnumMoniker again;
            monikers.Clone(out again);
            // After Reset the clone starts at the beginning, so skipping one entry succeeds.
            Assert.Equal(0, again.Skip(1));

            rot.Revoke(cookie);
            Assert.Equal(S_FALSE, rot.IsRunning(name));
            // After Revoke the moniker is unknown: IsRunning gives S_FALSE, GetObject gives
            // MK_E_UNAVAILABLE, and running is null.
            Assert.Equal(MK_E_UNAVAILABLE, rot.GetObject(name, out running));
            Assert.Null(running);
        }

        [Fact]
        public void MonikerThroughItsRcw()
        {
            IMoniker moniker = Moniker("thing");
            IBindCtx bc = BindCtx();

            Assert.Equal("!thing", DisplayName(moniker));
            // "THING" equals "thing", so the comparison ignores case, while "other" gives S_FALSE.
            Assert.Equal(0, moniker.IsEqual(Moniker("THING")));
            Assert.Equal(S_FALSE, moniker.IsEqual(Moniker("other")));
            int hash, sameHash;
            moniker.Hash(out hash);
            Moniker("thing").Hash(out sameHash);
            // Equal monikers must hash equally, checked with a separately created instance.
            Assert.Equal(hash, sameHash);
            IMoniker left = null, reduced;
            // With no left moniker, Reduce gives a moniker with the same display name.
            moniker.Reduce(bc, 0, ref left, out reduced);
            Assert.Equal("!thing", DisplayName(reduced));
            int mksys;
            Assert.Equal(0, moniker.IsSystemMoniker(out mksys));
            // The system moniker kind and class ID are checked against fixed values.
            Assert.Equal(4, mksys);
            Guid clsid;
            moniker.GetClassID(out clsid);
            Assert.Equal(new Guid("00000304-0000-0000-c000-000000000046"), clsid);

            IMoniker composite, parsed;
            moniker.ComposeWith(Moniker("part"), false, out composite);
            // Composing appends the part's display name to this one.
            Assert.Equal("!thing!part", DisplayName(composite));
            int eaten;
            moniker.ParseDisplayName(bc, null, "!parsed", out eaten, out parsed);
            // 7 is the length of "!parsed", so the whole string was consumed.
            Assert.Equal(7, eaten);
            Assert.Equal("!parsed", DisplayName(parsed));
            IEnumMoniker parts;
            moniker.Enum(true, out parts);
            // Enum gives a null enumerator here.
            Assert.Null(parts);

            IStream stream = Stream();
            moniker.Save(stream, true);
            long size;
            moniker.GetSizeMax(out size);
            // The stream is rewound to offset 0 so Load reads what Save wrote; GetSizeMax is
            // called but its value is not checked.
            stream.Seek(0, 0, IntPtr.Zero);
            IMoniker loaded = Moniker("before");
            loaded.Load(stream);
            // Load replaces the moniker's own item, "before", with the saved "thing".
            Assert.Equal("!thing", DisplayName(loaded));

            var target = new object();
            IRunningObjectTable rot;
            bc.GetRunningObjectTable(out rot);
            int cookie = rot.Register(0, target, moniker);
            Guid iidUnknown = new Guid("00000000-0000-0000-c000-000000000046");
            object bound;
            // BindToObject finds the target that was registered in the running object table of the
            // same bind context, passing the IID held in iidUnknown.
            moniker.BindToObject(bc, null, ref iidUnknown, out bound);
            Assert.Same(target, bound);
            rot.Revoke(cookie);
        }

        [Fact]
        public void StreamThroughItsRcw()
        {
            IStream stream = Stream();
            byte[] data = { 1, 2, 3, 4, 5 };
            int count;
            long position;
            // count receives the number of bytes written, 5.
            stream.Write(data, 5, (IntPtr)(&count));
            Assert.Equal(5, count);
            // Seeking to 1 from origin 0 reports position 1, and the read then takes bytes 2, 3,
            // 4, leaving the position at 4.
            stream.Seek(1, 0, (IntPtr)(&position));
            Assert.Equal(1, position);
            var buffer = new byte[3];
            stream.Read(buffer, 3, (IntPtr)(&count));
            Assert.Equal(new byte[] { 2, 3, 4 }, buffer);

            STATSTG stat;
            // Flag 0 returns the name and flag 1 leaves pwcsName null; the size is the 5 bytes
            // written, not the current position.
            stream.Stat(out stat, 0);
            Assert.Equal(5, stat.cbSize);
            Assert.Equal(2, stat.type);
            Assert.Equal("StandIn.Stream", stat.pwcsName);
            stream.Stat(out stat, 1);
            Assert.Null(stat.pwcsName);

            IStream clone;
            // The clone starts at position 4, so a three-byte read gets only the last byte, 5,
            // with count 1.
            stream.Clone(out clone);
            clone.Read(buffer, 3, (IntPtr)(&count));
            Assert.Equal(1, count);
            Assert.Equal(5, buffer[0]);

            IStream copy = Stream();
            long read, written;
            stream.Seek(0, 0, IntPtr.Zero);
            // After rewinding, copying 4 bytes writes 4 bytes into the empty stream copy.
            stream.CopyTo(copy, 4, (IntPtr)(&read), (IntPtr)(&written));
            Assert.Equal(4, written);
            copy.Stat(out stat, 1);
            Assert.Equal(4, stat.cbSize);

            // SetSize truncates from 5 to 2 bytes; Commit, Revert and lock then unlock of one
            // region are only required not to throw.
            stream.SetSize(2);
            stream.Stat(out stat, 1);
            Assert.Equal(2, stat.cbSize);
            stream.Commit(0);
            stream.Revert();
            stream.LockRegion(0, 1, 2);
            stream.UnlockRegion(0, 1, 2);
        }

        [Fact]
        public void FailingHResultsComeBackAsExceptions()
        {
            IBindCtx bc = BindCtx();
            object value;
            // Members without an HRESULT return raise failures as exceptions carrying the code: an
            // unregistered key, then an object that was never bound.
            Assert.Equal(unchecked((int)0x80004005), Assert.ThrowsAny<Exception>(() => bc.GetObjectParam("missing", out value)).HResult);
            Assert.Equal(unchecked((int)0x800401E9), Assert.ThrowsAny<Exception>(() => bc.RevokeObjectBound(new object())).HResult);

            IRunningObjectTable rot;
            bc.GetRunningObjectTable(out rot);
            // Revoke with cookie -1 fails with 0x80070057; NoteChangeTime with that cookie only
            // needs to throw.
            Assert.Equal(unchecked((int)0x80070057), Assert.ThrowsAny<Exception>(() => rot.Revoke(-1)).HResult);
            var time = new FILETIME();
            Assert.ThrowsAny<Exception>(() => rot.NoteChangeTime(-1, ref time));
            FILETIME unused;
            // GetTimeOfLastChange returns its HRESULT, so an unknown moniker gives
            // MK_E_UNAVAILABLE without throwing.
            Assert.Equal(MK_E_UNAVAILABLE, rot.GetTimeOfLastChange(Moniker("never"), out unused));

            IMoniker moniker = Moniker("never");
            Guid iid = new Guid("00000000-0000-0000-c000-000000000046");
            Assert.Equal(MK_E_UNAVAILABLE, Assert.ThrowsAny<Exception>(() => moniker.BindToObject(bc, null, ref iid, out value)).HResult);
            IMoniker prefix, parsed;
            int eaten;
            Assert.Equal(unchecked((int)0x800401EE), Assert.ThrowsAny<Exception>(() => moniker.CommonPrefixWith(Moniker("else"), out prefix)).HResult);
            // A display name that does not start with the delimiter cannot be parsed.
            Assert.Equal(unchecked((int)0x800401E4), Assert.ThrowsAny<Exception>(() => moniker.ParseDisplayName(bc, null, "?x", out eaten, out parsed)).HResult);

            IStream stream = Stream();
            stream.LockRegion(0, 10, 2);
            // The range 5 to 15 overlaps the locked 0 to 10, so the second lock fails; a negative
            // seek fails with its own code.
            Assert.Equal(unchecked((int)0x80030021), Assert.ThrowsAny<Exception>(() => stream.LockRegion(5, 10, 2)).HResult);
            Assert.Equal(unchecked((int)0x80030001), Assert.ThrowsAny<Exception>(() => stream.Seek(-1, 0, IntPtr.Zero)).HResult);
        }
    }
}
