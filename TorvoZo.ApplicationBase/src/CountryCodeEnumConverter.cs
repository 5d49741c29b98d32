/*
 * Maps CountryCode members to localized display names and hands them to the base converter through
 * AddEnumItem, one call per member. The constructor registers the entries only when the base
 * reports no items. DisplayValues copies the stored names into a new list, and Instance lazily
 * creates one shared converter that later calls reuse. The names are read from the generated
 * resource class while the constructor runs, so a converter keeps the text for whatever resource
 * culture was active when it was built.
 */
using System.Collections.Generic;

using TorvoZo.Oss.Common;

namespace TorvoZo.ApplicationBase
{
    /// <summary>
    /// Adds no lookup logic of its own; it only supplies the base LocalizedEnumConverter with
    /// CountryCode entries, so conversion in either direction depends on the base class and on what
    /// is registered here.
    /// </summary>
    public class CountryCodeEnumConverter : LocalizedEnumConverter<CountryCode>
    {
        #region Constructor

        /// <summary>
        /// Runs the base constructor first, so that the Count check below sees whatever state the
        /// base has already set up.
        /// </summary>
        public CountryCodeEnumConverter()
            : base()
        {
            // This guard means registration happens only when the base reports an empty store. If
            // the base already holds entries when this constructor runs, none of the calls below
            // are made, so no entry is added a second time and no resource string is read.
            if (Count == 0)
            {
                // None is registered before every other code and has an empty display string in
                // place of a resource lookup. A caller that turns this value into text gets an
                // empty name rather than a missing entry, as long as the base stores it like any
                // other item.
                AddEnumItem(CountryCode.None, string.Empty);
                // From here to the end of the block there are 240 calls, one per two-letter code,
                // in alphabetical order. Each reads the resource property whose name is
                // CountryCode_ followed by the same code. A member added to CountryCode needs both
                // a matching resource entry and a line here, or the converter has no text for it.
                AddEnumItem(CountryCode.AD, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AD);
                AddEnumItem(CountryCode.AE, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AE);
                AddEnumItem(CountryCode.AF, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AF);
                AddEnumItem(CountryCode.AG, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AG);
                AddEnumItem(CountryCode.AI, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AI);
                AddEnumItem(CountryCode.AL, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AL);
                AddEnumItem(CountryCode.AM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AM);
                AddEnumItem(CountryCode.AN, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AN);
                AddEnumItem(CountryCode.AO, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AO);
                AddEnumItem(CountryCode.AQ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AQ);
                AddEnumItem(CountryCode.AR, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AR);
                AddEnumItem(CountryCode.AS, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AS);
                AddEnumItem(CountryCode.AT, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AT);
                AddEnumItem(CountryCode.AU, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AU);
                AddEnumItem(CountryCode.AW, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AW);
                AddEnumItem(CountryCode.AX, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AX);
                AddEnumItem(CountryCode.AZ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_AZ);
                AddEnumItem(CountryCode.BA, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BA);
                AddEnumItem(CountryCode.BB, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BB);
                AddEnumItem(CountryCode.BD, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BD);
                AddEnumItem(CountryCode.BE, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BE);
                AddEnumItem(CountryCode.BF, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BF);
                AddEnumItem(CountryCode.BG, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BG);
                AddEnumItem(CountryCode.BH, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BH);
                AddEnumItem(CountryCode.BI, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BI);
                AddEnumItem(CountryCode.BJ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BJ);
                AddEnumItem(CountryCode.BM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BM);
                AddEnumItem(CountryCode.BN, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BN);
                AddEnumItem(CountryCode.BO, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BO);
                AddEnumItem(CountryCode.BR, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BR);
                AddEnumItem(CountryCode.BS, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BS);
                AddEnumItem(CountryCode.BT, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BT);
                AddEnumItem(CountryCode.BV, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BV);
                AddEnumItem(CountryCode.BW, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BW);
                AddEnumItem(CountryCode.BY, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BY);
                AddEnumItem(CountryCode.BZ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_BZ);
                AddEnumItem(CountryCode.CA, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CA);
                AddEnumItem(CountryCode.CC, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CC);
                AddEnumItem(CountryCode.CD, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CD);
                AddEnumItem(CountryCode.CF, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CF);
                AddEnumItem(CountryCode.CG, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CG);
                AddEnumItem(CountryCode.CH, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CH);
                AddEnumItem(CountryCode.CI, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CI);
                AddEnumItem(CountryCode.CK, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CK);
                AddEnumItem(CountryCode.CL, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CL);
                AddEnumItem(CountryCode.CM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CM);
                AddEnumItem(CountryCode.CN, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CN);
                AddEnumItem(CountryCode.CO, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CO);
                AddEnumItem(CountryCode.CR, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CR);
                AddEnumItem(CountryCode.CU, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CU);
                AddEnumItem(CountryCode.CV, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CV);
                AddEnumItem(CountryCode.CX, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CX);
                AddEnumItem(CountryCode.CY, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CY);
                AddEnumItem(CountryCode.CZ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_CZ);
                AddEnumItem(CountryCode.DE, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_DE);
                AddEnumItem(CountryCode.DJ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_DJ);
                AddEnumItem(CountryCode.DK, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_DK);
                AddEnumItem(CountryCode.DM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_DM);
                AddEnumItem(CountryCode.DO, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_DO);
                AddEnumItem(CountryCode.DZ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_DZ);
                AddEnumItem(CountryCode.EC, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_EC);
                AddEnumItem(CountryCode.EE, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_EE);
                AddEnumItem(CountryCode.EG, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_EG);
                AddEnumItem(CountryCode.EH, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_EH);
                AddEnumItem(CountryCode.ER, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_ER);
                AddEnumItem(CountryCode.ES, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_ES);
                AddEnumItem(CountryCode.ET, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_ET);
                AddEnumItem(CountryCode.FI, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_FI);
                AddEnumItem(CountryCode.FJ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_FJ);
                AddEnumItem(CountryCode.FK, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_FK);
                AddEnumItem(CountryCode.FM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_FM);
                AddEnumItem(CountryCode.FO, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_FO);
                AddEnumItem(CountryCode.FR, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_FR);
                AddEnumItem(CountryCode.GA, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GA);
                // Each resource property is read right away and the resulting string is passed to
                // AddEnumItem, so changing the resource culture later does not change the names
                // already held by this instance.
                AddEnumItem(CountryCode.GB, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GB);
                AddEnumItem(CountryCode.GD, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GD);
                AddEnumItem(CountryCode.GE, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GE);
                AddEnumItem(CountryCode.GF, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GF);
                AddEnumItem(CountryCode.GH, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GH);
                AddEnumItem(CountryCode.GI, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GI);
                AddEnumItem(CountryCode.GL, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GL);
                AddEnumItem(CountryCode.GM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GM);
                AddEnumItem(CountryCode.GN, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GN);
                AddEnumItem(CountryCode.GP, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GP);
                AddEnumItem(CountryCode.GQ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GQ);
                AddEnumItem(CountryCode.GR, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GR);
                AddEnumItem(CountryCode.GS, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GS);
                AddEnumItem(CountryCode.GT, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GT);
                AddEnumItem(CountryCode.GU, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GU);
                AddEnumItem(CountryCode.GW, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GW);
                AddEnumItem(CountryCode.GY, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_GY);
                AddEnumItem(CountryCode.HK, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_HK);
                AddEnumItem(CountryCode.HM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_HM);
                AddEnumItem(CountryCode.HN, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_HN);
                AddEnumItem(CountryCode.HR, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_HR);
                AddEnumItem(CountryCode.HT, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_HT);
                AddEnumItem(CountryCode.HU, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_HU);
                AddEnumItem(CountryCode.ID, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_ID);
                AddEnumItem(CountryCode.IE, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_IE);
                AddEnumItem(CountryCode.IL, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_IL);
                AddEnumItem(CountryCode.IN, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_IN);
                AddEnumItem(CountryCode.IO, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_IO);
                AddEnumItem(CountryCode.IQ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_IQ);
                AddEnumItem(CountryCode.IR, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_IR);
                AddEnumItem(CountryCode.IS, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_IS);
                AddEnumItem(CountryCode.IT, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_IT);
                AddEnumItem(CountryCode.JM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_JM);
                AddEnumItem(CountryCode.JO, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_JO);
                AddEnumItem(CountryCode.JP, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_JP);
                AddEnumItem(CountryCode.KE, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_KE);
                AddEnumItem(CountryCode.KG, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_KG);
                AddEnumItem(CountryCode.KH, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_KH);
                AddEnumItem(CountryCode.KI, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_KI);
                AddEnumItem(CountryCode.KM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_KM);
                AddEnumItem(CountryCode.KN, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_KN);
                AddEnumItem(CountryCode.KP, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_KP);
                AddEnumItem(CountryCode.KR, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_KR);
                AddEnumItem(CountryCode.KW, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_KW);
                AddEnumItem(CountryCode.KY, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_KY);
                AddEnumItem(CountryCode.KZ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_KZ);
                AddEnumItem(CountryCode.LA, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_LA);
                AddEnumItem(CountryCode.LB, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_LB);
                AddEnumItem(CountryCode.LC, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_LC);
                AddEnumItem(CountryCode.LI, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_LI);
                AddEnumItem(CountryCode.LK, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_LK);
                AddEnumItem(CountryCode.LR, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_LR);
                AddEnumItem(CountryCode.LS, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_LS);
                AddEnumItem(CountryCode.LT, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_LT);
                AddEnumItem(CountryCode.LU, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_LU);
                AddEnumItem(CountryCode.LV, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_LV);
                AddEnumItem(CountryCode.LY, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_LY);
                AddEnumItem(CountryCode.MA, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MA);
                AddEnumItem(CountryCode.MC, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MC);
                AddEnumItem(CountryCode.MD, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MD);
                AddEnumItem(CountryCode.MG, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MG);
                AddEnumItem(CountryCode.MH, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MH);
                AddEnumItem(CountryCode.MK, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MK);
                AddEnumItem(CountryCode.ML, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_ML);
                AddEnumItem(CountryCode.MM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MM);
                AddEnumItem(CountryCode.MN, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MN);
                AddEnumItem(CountryCode.MO, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MO);
                AddEnumItem(CountryCode.MP, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MP);
                AddEnumItem(CountryCode.MQ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MQ);
                AddEnumItem(CountryCode.MR, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MR);
                AddEnumItem(CountryCode.MS, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MS);
                AddEnumItem(CountryCode.MT, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MT);
                AddEnumItem(CountryCode.MU, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MU);
                AddEnumItem(CountryCode.MV, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MV);
                AddEnumItem(CountryCode.MW, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MW);
                AddEnumItem(CountryCode.MX, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MX);
                AddEnumItem(CountryCode.MY, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MY);
                AddEnumItem(CountryCode.MZ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_MZ);
                AddEnumItem(CountryCode.NA, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_NA);
                AddEnumItem(CountryCode.NC, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_NC);
                AddEnumItem(CountryCode.NE, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_NE);
                AddEnumItem(CountryCode.NF, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_NF);
                AddEnumItem(CountryCode.NG, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_NG);
                AddEnumItem(CountryCode.NI, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_NI);
                AddEnumItem(CountryCode.NL, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_NL);
                AddEnumItem(CountryCode.NO, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_NO);
                AddEnumItem(CountryCode.NP, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_NP);
                AddEnumItem(CountryCode.NR, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_NR);
                AddEnumItem(CountryCode.NU, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_NU);
                AddEnumItem(CountryCode.NZ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_NZ);
                AddEnumItem(CountryCode.OM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_OM);
                AddEnumItem(CountryCode.PA, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_PA);
                AddEnumItem(CountryCode.PE, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_PE);
                AddEnumItem(CountryCode.PF, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_PF);
                AddEnumItem(CountryCode.PG, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_PG);
                AddEnumItem(CountryCode.PH, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_PH);
                AddEnumItem(CountryCode.PK, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_PK);
                AddEnumItem(CountryCode.PL, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_PL);
                AddEnumItem(CountryCode.PM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_PM);
                AddEnumItem(CountryCode.PN, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_PN);
                AddEnumItem(CountryCode.PR, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_PR);
                AddEnumItem(CountryCode.PS, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_PS);
                AddEnumItem(CountryCode.PT, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_PT);
                AddEnumItem(CountryCode.PW, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_PW);
                AddEnumItem(CountryCode.PY, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_PY);
                AddEnumItem(CountryCode.QA, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_QA);
                AddEnumItem(CountryCode.RE, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_RE);
                AddEnumItem(CountryCode.RO, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_RO);
                AddEnumItem(CountryCode.RS, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_RS);
                AddEnumItem(CountryCode.RU, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_RU);
                AddEnumItem(CountryCode.RW, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_RW);
                AddEnumItem(CountryCode.SA, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SA);
                AddEnumItem(CountryCode.SB, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SB);
                AddEnumItem(CountryCode.SC, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SC);
                AddEnumItem(CountryCode.SD, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SD);
                AddEnumItem(CountryCode.SE, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SE);
                AddEnumItem(CountryCode.SG, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SG);
                AddEnumItem(CountryCode.SH, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SH);
                AddEnumItem(CountryCode.SI, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SI);
                AddEnumItem(CountryCode.SJ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SJ);
                AddEnumItem(CountryCode.SK, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SK);
                AddEnumItem(CountryCode.SL, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SL);
                AddEnumItem(CountryCode.SM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SM);
                AddEnumItem(CountryCode.SN, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SN);
                AddEnumItem(CountryCode.SO, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SO);
                AddEnumItem(CountryCode.SR, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SR);
                AddEnumItem(CountryCode.ST, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_ST);
                AddEnumItem(CountryCode.SV, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SV);
                AddEnumItem(CountryCode.SY, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SY);
                AddEnumItem(CountryCode.SZ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_SZ);
                AddEnumItem(CountryCode.TC, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TC);
                AddEnumItem(CountryCode.TD, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TD);
                AddEnumItem(CountryCode.TF, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TF);
                AddEnumItem(CountryCode.TG, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TG);
                AddEnumItem(CountryCode.TH, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TH);
                AddEnumItem(CountryCode.TJ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TJ);
                AddEnumItem(CountryCode.TK, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TK);
                AddEnumItem(CountryCode.TL, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TL);
                AddEnumItem(CountryCode.TM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TM);
                AddEnumItem(CountryCode.TN, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TN);
                AddEnumItem(CountryCode.TO, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TO);
                AddEnumItem(CountryCode.TR, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TR);
                AddEnumItem(CountryCode.TT, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TT);
                AddEnumItem(CountryCode.TV, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TV);
                AddEnumItem(CountryCode.TW, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TW);
                AddEnumItem(CountryCode.TZ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_TZ);
                AddEnumItem(CountryCode.UA, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_UA);
                AddEnumItem(CountryCode.UG, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_UG);
                AddEnumItem(CountryCode.UM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_UM);
                AddEnumItem(CountryCode.US, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_US);
                AddEnumItem(CountryCode.UY, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_UY);
                AddEnumItem(CountryCode.UZ, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_UZ);
                AddEnumItem(CountryCode.VA, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_VA);
                AddEnumItem(CountryCode.VC, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_VC);
                AddEnumItem(CountryCode.VE, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_VE);
                AddEnumItem(CountryCode.VG, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_VG);
                AddEnumItem(CountryCode.VI, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_VI);
                AddEnumItem(CountryCode.VN, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_VN);
                AddEnumItem(CountryCode.VU, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_VU);
                AddEnumItem(CountryCode.WF, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_WF);
                AddEnumItem(CountryCode.WS, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_WS);
                AddEnumItem(CountryCode.YE, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_YE);
                AddEnumItem(CountryCode.YT, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_YT);
                AddEnumItem(CountryCode.ZA, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_ZA);
                AddEnumItem(CountryCode.ZM, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_ZM);
                // This is the last registration. After this line the base holds the None entry
                // plus every code listed above, unless the Count guard skipped the whole block.
                AddEnumItem(CountryCode.ZW, TorvoZo.ApplicationBase.Properties.Resources.CountryCode_ZW);
            }
        }
        #endregion

        #region Conversion
        /// <summary>
        /// Exposes only the display names, not the enum values they belong to, so a caller that
        /// needs the member for a chosen name must ask the base converter for it.
        /// </summary>
        public IList<string> DisplayValues
        {
            get
            {
                // A new list is built on each read of the property, so a caller can add, remove or
                // sort items in it without touching the converter's map. Each access costs a full
                // copy of every entry.
                List<string> result = new List<string>();
                // The names come out in whatever order the map's Values collection enumerates
                // them. That order comes from the base's map type and is not set by anything here,
                // so callers that need a sorted list should sort it themselves.
                foreach (string value in EnumTypeToStringMap.Values)
                {
                    // Every stored name is copied, including the empty string registered for None
                    // if the map keeps it. A list bound to a user interface may therefore start
                    // with, or contain, a blank item.
                    result.Add(value);
                }
                // The caller owns the returned list. Nothing in the converter keeps a reference to
                // it after the getter returns.
                return result;
            }
        }

        #endregion

        #region Singleton

        /// <summary>
        /// Holds the shared converter once Instance has created it and stays null until then. It is
        /// never reset, so its names keep the resource culture that was active on first access.
        /// </summary>
        private static CountryCodeEnumConverter _instance;
        /// <summary>
        /// Reading this property is how callers share one converter. The constructor stays public,
        /// so separate instances can still be created directly and each of them runs the Count
        /// check on its own.
        /// </summary>
        public static CountryCodeEnumConverter Instance
        {
            get
            {
                // On the first read the field is null and a converter is built. On every later
                // read the stored one is returned as is.
                if (_instance == null)
                {
                    // This is where the constructor's resource lookups first happen for the shared
                    // instance, so the culture at this moment fixes the display names that
                    // Instance returns from then on.
                    _instance = new CountryCodeEnumConverter();
                }
                return _instance;
            }
        }
        #endregion
    }
}
