/*
 * Builds a text report from a template file split into sections by lines starting with "!". The
 * constructor reads the template once and sorts its lines into header, main and footer lists.
 * MakeReport can then be called repeatedly with a data carrier and a list of permissions: the
 * header is emitted once, the main section once per permission, and the footer once. Each line
 * goes through Transform, which replaces {Code} placeholders with values from Eval, reading the
 * carrier and the current permission from fields as shared state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using GKDLibCS;

namespace GuiKDReader
{
    internal class ReportBuilder
    {
        /// <summary>
        /// Raw template lines per section; placeholders are resolved anew at each MakeReport call.
        /// </summary>
        private List<string> _reportHeader;
        private List<string> _reportMain;
        private List<string> _reportFooter;

        private enum SectionEnum { Skip, Header, Main, Footer }

        private enum CodeEnum { Date, Time, DateTime, CashDeskCode, CashDeskLabel, KCNumber, PMainTicket, PMainAndLinkTickets, PLinkTickets, PValidity, PLastUsage, PConso, PIssuer }

        /// <summary>
        /// Set by MakeReport for the duration of one report so that Eval can read them without
        /// parameters.
        /// </summary>
        private RFDataCarrier _dataCarrier;
        private PermissionData _permission;

        public ReportBuilder(string model)
        {
            _reportHeader = new List<string>();
            _reportMain = new List<string>();
            _reportFooter = new List<string>();

            // Relative template paths are resolved against G7Path. A missing file throws, so a bad
            // model surfaces at construction rather than when a report is made.
            if (!Path.IsPathRooted(model))
            {
                model = Path.Combine(UpgradeSupport.GB.G7Path, model);
            }

            if (!File.Exists(model))
            {
                throw new Exception(string.Format("Report model <{0}> not found!", model));
            }

            // CRLF is normalized to LF before splitting. A trailing newline yields a final empty
            // line, which is stored in the current section and later emits an extra blank line.
            var data = File.ReadAllText(model).Replace("\r\n", "\n").Split('\n');
            // Lines before the first recognized marker fall into Skip and are discarded.
            var section = SectionEnum.Skip;

            foreach (var line in data)
            {
                if (line.StartsWith("!"))
                {
                    SectionEnum _section;
                    // Marker names are trimmed and matched case-insensitively. A marker with an
                    // unknown name is dropped itself and leaves the current section unchanged.
                    // Enum.TryParse also accepts numeric text, so "!2" selects Main.
                    if (Enum.TryParse<SectionEnum>(line.Substring(1).Trim(), true, out _section))
                    {
                        section = _section;
                    }
                }
                else
                {
                    List<string> reportSection = null;
                    switch (section)
                    {
                        case SectionEnum.Header:
                            reportSection = _reportHeader;
                            break;
                        case SectionEnum.Main:
                            reportSection = _reportMain;
                            break;
                        case SectionEnum.Footer:
                            reportSection = _reportFooter;
                            break;
                    }

                    if (reportSection != null)
                    {
                        reportSection.Add(line);
                    }
                }
            }
        }

        public string MakeReport(RFDataCarrier dataCarrier, List<PermissionData> permissions)
        {
            var sb = new StringBuilder();

            this._dataCarrier = dataCarrier;
            // Cleared so that any P codes in the header evaluate to the "only valid in Main
            // section" message.
            this._permission = null;

            sb.Append(TransformSection(_reportHeader));

            // An empty permission list produces the header and footer only.
            foreach (var _permission in permissions)
            {
                this._permission = _permission;
                sb.Append(TransformSection(_reportMain));
            }
            this._permission = null;

            sb.Append(TransformSection(_reportFooter));

            return sb.ToString();
        }

        private string TransformSection(List<string> lines)
        {
            var sb = new StringBuilder();

            foreach (var line in lines)
            {
                sb.Append(Transform(line));
            }

            return sb.ToString();
        }



        /// <summary>
        /// Scans left to right for {Code} pairs and appends the literal text between them.
        /// Unrecognized codes are copied back with their braces, and a "{" with no later "}" ends
        /// the scan, copying the rest of the line as is. A line where at least one known code
        /// appeared and every known code evaluated to empty is dropped entirely; any other line
        /// ends with CRLF. Example: "Links: {PLinkTickets}" with no link tickets gives "", while
        /// "Links: {Foo}" is kept verbatim.
        /// </summary>
        private string Transform(string line)
        {
            string result;

            var sb = new StringBuilder();
            int start = 0;
            bool isAdded = false;
            bool isEmpty = true;

            while (true)
            {
                int posOpen = line.IndexOf('{', start);

                int posClose = -1;
                if (posOpen >= 0)
                {
                    // The closing brace is searched for only after the opening one, so in
                    // "}{Date}" the leading "}" stays literal text.
                    posClose = line.IndexOf('}', posOpen + 1);
                }

                if (posClose >= 0)
                {
                    var code = line.Substring(posOpen + 1, posClose - posOpen - 1);

                    sb.Append(line.Substring(start, posOpen - start));

                    CodeEnum _code;
                    // Matching is case-insensitive. Numeric text such as {0} also parses, mapping
                    // to the enum value with that number.
                    if (Enum.TryParse<CodeEnum>(code, true, out _code))
                    {
                        string content = Eval(_code);
                        sb.Append(content);

                        isAdded = true;

                        if (!string.IsNullOrEmpty(content))
                        {
                            isEmpty = false;
                        }
                    }
                    else
                    {
                        // The unknown placeholder is kept with its braces, so literal brace text
                        // in the template survives.
                        sb.Append(line.Substring(posOpen, posClose - posOpen + 1));
                    }

                    start = posClose + 1;
                }
                else
                {
                    sb.Append(line.Substring(start));
                    break;
                }

                // Stops when the last placeholder ends the line, so no empty trailing Substring is
                // taken.
                if (start >= line.Length)
                {
                    break;
                }
            }

            var content2 = sb.ToString();

            // isAdded with isEmpty means every known code was empty, so optional lines vanish
            // instead of leaving bare labels.
            if (isAdded && isEmpty)
            {
                result = "";
            }
            else
            {
                result = content2 + "\r\n";
            }

            return result;
        }

        /// <summary>
        /// Returns the text for one code. Date and time codes use the current culture and the clock
        /// at each call. Codes starting with P need a current permission; outside the main loop
        /// they return an explanatory message instead of failing.
        /// </summary>
        private string Eval(CodeEnum code)
        {
            string result;

            switch (code)
            {
                case CodeEnum.Date:
                    result = DateTime.Now.ToShortDateString();
                    break;

                case CodeEnum.Time:
                    result = DateTime.Now.ToShortTimeString();
                    break;

                case CodeEnum.DateTime:
                    result = DateTime.Now.ToString();
                    break;

                case CodeEnum.CashDeskCode:
                    result = (GGlobal.CashDesk != null ? GGlobal.CashDesk.Code.Value : "");
                    break;

                case CodeEnum.CashDeskLabel:
                    result = (GGlobal.CashDesk != null ? GGlobal.CashDesk.Label.Value : "");
                    break;

                case CodeEnum.KCNumber:
                    // Reads the data carrier passed to MakeReport.
                    result = _dataCarrier.Descriptor.ToStringWithLuhnNumber();
                    break;

                case CodeEnum.PIssuer:
                    if (_permission != null)
                    {
                        result = _permission.IssuerCompanyLabel;
                    }
                    else
                    {
                        result = string.Format("Code <{0}> is only valid in Main section", code);
                    }
                    break;

                case CodeEnum.PMainTicket:
                    if (_permission != null)
                    {
                        result = _permission.strSkipass;
                    }
                    else
                    {
                        result = string.Format("Code <{0}> is only valid in Main section", code);
                    }
                    break;

                case CodeEnum.PMainAndLinkTickets:
                    if (_permission != null)
                    {
                        // Tickets are joined with CRLF, so a single placeholder can expand to
                        // several output lines.
                        result = string.Join("\r\n", _permission.MainAndLinkTickets);
                    }
                    else
                    {
                        result = string.Format("Code <{0}> is only valid in Main section", code);
                    }
                    break;

                case CodeEnum.PLinkTickets:
                    if (_permission != null)
                    {
                        if (_permission.LinkTickets != null && _permission.LinkTickets.Length > 0)
                        {
                            result = string.Join("\r\n", _permission.LinkTickets);
                        }
                        else
                        {
                            result = "";
                        }
                    }
                    else
                    {
                        result = string.Format("Code <{0}> is only valid in Main section", code);
                    }

                    break;

                case CodeEnum.PLastUsage:
                    if (_permission != null)
                    {
                        result = _permission.strLastUsage;
                    }
                    else
                    {
                        result = string.Format("Code <{0}> is only valid in Main section", code);
                    }
                    break;

                case CodeEnum.PValidity:
                    if (_permission != null)
                    {
                        result = _permission.strValidity;
                    }
                    else
                    {
                        result = string.Format("Code <{0}> is only valid in Main section", code);
                    }
                    break;

                case CodeEnum.PConso:
                    if (_permission != null)
                    {
                        if (_permission.Conso != null && _permission.Conso.Count > 0)
                        {
                            var sb = new System.Text.StringBuilder();

                            // Each name is padded to the longest name plus one space so that the
                            // colons align. Example: for names "Lift" and "Pool bar", maxName is
                            // 8, and "Lift" becomes "Lift" plus 5 spaces (9 chars), followed by ":
                            // " and its value.
                            int maxName = 0;
                            foreach (var dp in _permission.Conso)
                            {
                                if (dp.Name.Length > maxName)
                                {
                                    maxName = dp.Name.Length;
                                }
                            }

                            foreach (var dp in _permission.Conso)
                            {
                                sb.Append((dp.Name + new String(' ', 80)).Substring(0, maxName + 1));
                                sb.Append(": ");
                                sb.Append(dp.Value);
                                // AppendLine ends each entry with a line break, and Transform adds
                                // another CRLF after the line, so the block ends with a blank
                                // line.
                                sb.AppendLine();
                            }

                            result = sb.ToString();
                        }
                        else
                        {
                            result = "";
                        }
                    }
                    else
                    {
                        result = string.Format("Code <{0}> is only valid in Main section", code);
                    }
                    break;

                // Named codes never reach here; numeric placeholders outside the defined range do,
                // and yield empty text.
                default:
                    result = "";
                    break;
            }

            return result;
        }
    }
}
