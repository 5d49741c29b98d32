using System;
using TorvoZo.Oss.Indicators;
using Xunit;

namespace TorvoZo.Tests.Indicators
{
    public class IndicatorTests
    {
        [Fact]
        public void SearchCriteriaCollectWhatIndicatorsToFind()
        {
            var order = Guid.NewGuid();
            var type = Guid.NewGuid();
            var criteria = new IndicatorSearchCriteria { AssignmentType = IndicatorAssignmentType.Order, Value = "B2B" };
            criteria.IndicatorTypeIds.Add(type);
            criteria.IndicatorAssignments.Add(new IndicatorAssignment(IndicatorAssignmentType.Order, order));

            var indicator = new Indicator(type, criteria.IndicatorAssignments[0], "B2B", 1);

            Assert.Contains(indicator.IndicatorTypeId, criteria.IndicatorTypeIds);
            Assert.Equal(order, indicator.Assignment.AssignmentId);
            Assert.Empty(criteria.Ids);
        }
    }
}
