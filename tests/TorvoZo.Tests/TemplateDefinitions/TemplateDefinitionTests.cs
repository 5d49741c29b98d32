/*
 * Checks TemplateHeader and TemplateDefinition. It picks the name in the header's language, reads
 * a text template value back, and tests the argument rules of the constructors and setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.TemplateDefinitions;
using Xunit;

namespace TorvoZo.Tests.TemplateDefinitions
{
    public class TemplateDefinitionTests
    {
        [Fact]
        public void TemplateNameAndValueByLanguage()
        {
            var names = new List<LocalizedText> { new LocalizedText(LanguageCode.De, "Tagesticket"), new LocalizedText(LanguageCode.En, "Day ticket") };
            var header = new TemplateHeader(names, "Receipt", "1.0", false) { LanguageCode = LanguageCode.En };
            var definition = new TemplateDefinition(header, new TextTemplateValue("{Product} {Price}"));

            // With LanguageCode set to En, the En entry "Day ticket" is picked; First throws if no
            // name has that language.
            string name = definition.TemplateHeader.Name.First(n => n.LanguageCode == definition.TemplateHeader.LanguageCode).Text;

            Assert.Equal("Day ticket", name);
            Assert.Equal("{Product} {Price}", ((TextTemplateValue)definition.TemplateValue).Value);
        }

        [Fact]
        public void HeaderRulesOnNamesAndVersion()
        {
            var header = new TemplateHeader(new List<LocalizedText> { new LocalizedText(LanguageCode.En, "x") }, "Receipt", "1.0", true);
            header.Name = null;
            // Setting Name to null leaves an empty collection, not null.
            Assert.Empty(header.Name);
            // An empty version is refused with ArgumentNullException, the same exception as for a
            // null argument.
            Assert.Throws<ArgumentNullException>(() => header.Version = "");
            Assert.Throws<ArgumentNullException>(() => new TemplateDefinition(null, null));
            Assert.Throws<ArgumentNullException>(() => new BinaryTemplateValue(null, new byte[0]));
        }
    }
}
