/*
 * Checks two McgTypeTable lookups: the interface ids for generic, non-generic and WinRT interface
 * type handles, and which table entries can build a runtime callable wrapper once startup code has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Xunit;

namespace Interop.Tests
{
    public class TypeTableTests
    {
        [Fact]
        public void IidsFollowTheWinRTRules()
        {
            // Each expected Guid is compared as a whole value, and the generic cases show that the
            // id depends on the type arguments as well as on the interface.
            Assert.Equal(new Guid("b939af5b-b45d-5489-9149-61442c1905fe"), McgTypeTable.GetIid(typeof(IList<int>).TypeHandle));
            Assert.Equal(new Guid("092b849b-60b1-52be-a44a-6fe8e933cbe4"), McgTypeTable.GetIid(typeof(IEnumerable<object>).TypeHandle));
            Assert.Equal(new Guid("4bd682dd-7554-40e9-9a9b-82654ede7e62"), McgTypeTable.GetIid(typeof(Windows.Foundation.IPropertyValue).TypeHandle));
            Assert.Equal(new Guid("393de7de-6fd0-4c0d-bb71-47244a113e93"), McgTypeTable.GetIid(typeof(System.Collections.IList).TypeHandle));
            Assert.Equal(new Guid("a0f388a0-3c24-5c00-aafd-59c4113f5ac8"), McgTypeTable.GetIid(typeof(IList<System.Collections.Specialized.NotifyCollectionChangedEventHandler>).TypeHandle));
        }

        [Fact]
        public void StartFillsTheTableWithRcwClasses()
        {
            // Runs before any Find, because the test expects the wrapper entries to be in the
            // table only after this call.
            Mcg.StartupCodeTrigger.Initialize();

            Assert.IsAssignableFrom<IList<int>>(McgTypeTable.Find(typeof(IList<int>).TypeHandle).CreateRcw());
            Assert.IsAssignableFrom<IList<Exception>>(McgTypeTable.Find(typeof(IList<Exception>).TypeHandle).CreateRcw());
            // Find still returns an entry for IList<sbyte>, or reading CreateRcw would throw, but
            // that entry's factory member is null.
            Assert.Null(McgTypeTable.Find(typeof(IList<sbyte>).TypeHandle).CreateRcw);
        }
    }
}
