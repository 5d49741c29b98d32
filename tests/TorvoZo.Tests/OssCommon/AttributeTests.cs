/*
 * Checks typed attributes. An attribute type bounds its values by an interval or a named
 * enumeration, creates and modifies instances, parses text and compares derived types. A filter
 * matches instances of a derived type against values of its base type. Age limits are evaluated at
 * a due date and report which bound failed.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using Xunit;

namespace TorvoZo.Tests.OssCommon
{
    [Collection("OssCommon serial")]
    public class AttributeTests
    {
        [Fact]
        public void TypedAttributeValuesStayInTheirRange()
        {
            var points = new AttributeType<int>(Guid.NewGuid(), "Points", "points on the card", "PosInt", new Interval<int>(0, 10));

            AttributeInstance<int> attribute = points.CreateAttribute(5);
            attribute.Key = "PUNKTE";
            // ModifyValue returns a new instance that holds the new value and keeps Id, Key and
            // underlying type, while the original still holds 5.
            AttributeInstance modified = attribute.ModifyValue((IComparable)7);

            Assert.Equal(7, modified.Value);
            Assert.Equal(5, attribute.GetValue());
            Assert.Equal(attribute.Id, modified.Id);
            Assert.Equal("PUNKTE", modified.Key);
            Assert.Equal(typeof(int), modified.UnderlyingType);
            // 11 lies outside the type's interval, so it is rejected with an exception.
            Assert.Throws<ArgumentOutOfRangeException>(() => attribute.ModifyValue(11));

            IComparable parsed;
            Assert.True(points.TryParse("3", out parsed));
            Assert.Equal(3, parsed);
            // TryParse fails both for a number outside the interval and for text that is not a
            // number.
            Assert.False(points.TryParse("12", out parsed));
            Assert.False(points.TryParse("many", out parsed));
            // Created without a value, the attribute is unassigned.
            Assert.True(points.CreateAttribute().IsUnassigned);
        }

        [Fact]
        public void NamedCategoriesShowTheirNamesAndFilterByBaseType()
        {
            var adult = "11111111-1111-1111-1111-111111111111";
            var child = "22222222-2222-2222-2222-222222222222";
            var names = new Dictionary<string, NameAndDescription>
            {
                { adult, new NameAndDescription("Adult") },
                { child, new NameAndDescription("Child") },
            };
            var category = new AttributeType<string>(Guid.NewGuid(), "Consumer category", "", null, new NamedEnumeration<string>(names));
            // The derived type allows only the child key, which makes it narrower than its base.
            var restricted = category.Derive(Guid.NewGuid(), "Consumer category restricted", "",
                new NamedEnumeration<string>(new Dictionary<string, NameAndDescription> { { child, new NameAndDescription("Child") } }));

            Assert.Equal("Child", category.CreateAttribute(child).DisplayValue);
            Assert.True(category.IsAssignableFrom(restricted));
            // The base type accepts the derived type but not the other way round, yet both report
            // the same base type.
            Assert.False(restricted.IsAssignableFrom(category));
            Assert.True(restricted.HasSameBaseType(category));
            Assert.False(restricted.IsValid(adult));

            var attributes = new ObjectAttributesCollection { restricted.CreateAttribute(child) };
            // A filter built from base-type instances matches a collection holding a derived-type
            // instance with the same value, and fails when the values differ.
            Assert.True(Filter.CreateFilter(new List<AttributeInstance> { category.CreateAttribute(child) }).Matches(attributes));
            Assert.False(Filter.CreateFilter(new List<AttributeInstance> { category.CreateAttribute(adult) }).Matches(attributes));
        }

        [Fact]
        public void AgeLimitsReportTheBoundThatFailed()
        {
            // Lower and upper age bounds of 6 and 15, with the other limits unset.
            var limits = new AgeLimits(6, 15, null, null, null, null);
            var due = new Date(2016, 6, 14);

            // Exactly ten years old on the due date, so inside both bounds.
            Assert.True(limits.Matches(GenderType.None, new Date(2006, 6, 14), due).Matches);

            // One day short of six years on the due date, so the lower bound fails.
            AgeLimitsMatchResult young = limits.Matches(GenderType.None, new Date(2010, 6, 15), due);
            Assert.Equal(AgeLimitsMismatchReasons.YoungerThan, young.MismatchReason);

            // Exactly sixteen on the due date, which is above the upper bound of 15.
            AgeLimitsMatchResult old = limits.Matches(GenderType.Female, new Date(2000, 6, 14), due);
            Assert.Equal(AgeLimitsMismatchReasons.OlderThan, old.MismatchReason);
        }
    }
}
