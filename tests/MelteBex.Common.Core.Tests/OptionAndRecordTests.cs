/*
 * Tests Option<T> through the non-generic IOption interface, and UniqueObject through a minimal
 * subclass. A value set as object must be of the option's type, and each record gets its own
 * GUID-string UniqueId.
 */
using System;
using System.Collections.Generic;
using MelteBex.Common.Core.Data;
using Xunit;

namespace MelteBex.Common.Core.Tests
{
    public class OptionAndRecordTests
    {
        private sealed class CountOption : Option<int>
        {
            public CountOption() : base("Count")
            {
            }
        }

        private sealed class Record : UniqueObject
        {
        }

        [Fact]
        public void OptionValueReadsBackAsItsType()
        {
            IOption option = new CountOption();

            option.Value = 5;

            Assert.Equal(5, option.Value);
            Assert.Equal(typeof(int), option.DataType);
        }

        [Fact]
        public void OptionRejectsValueOfAnotherType()
        {
            IOption option = new CountOption();

            // A value of another type throws InvalidCastException on assignment.
            Assert.Throws<InvalidCastException>(() => option.Value = "five");
        }

        [Fact]
        public void RecordsGetDifferentGuidIds()
        {
            var first = new Record();
            var second = new Record();

            Assert.True(Guid.TryParse(first.UniqueId, out _));
            Assert.NotEqual(first.UniqueId, second.UniqueId);
        }

        [Fact]
        public void SavedRecordStaysInHashSet()
        {
            var record = new Record();
            var records = new HashSet<Record> { record };

            // Setting Id and ObjectState after insertion must keep the hash and equality
            // unchanged, or Remove would miss the record.
            record.Id = 7;
            record.ObjectState = ObjectState.Modified;

            Assert.True(records.Remove(record));
        }
    }
}
