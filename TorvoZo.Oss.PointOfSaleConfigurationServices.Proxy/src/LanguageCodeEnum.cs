#pragma warning disable 1591

namespace TorvoZo.Oss.PointOfSaleConfigurationServices.Proxy
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/common")]
    public enum LanguageCodeEnum
    {
        
        /// <remarks/>
        aa,
        
        /// <remarks/>
        ab,
        
        /// <remarks/>
        af,
        
        /// <remarks/>
        af_ZA,
        
        /// <remarks/>
        am,
        
        /// <remarks/>
        ar,
        
        /// <remarks/>
        ar_AE,
        
        /// <remarks/>
        ar_BH,
        
        /// <remarks/>
        ar_DZ,
        
        /// <remarks/>
        ar_EG,
        
        /// <remarks/>
        ar_IQ,
        
        /// <remarks/>
        ar_JO,
        
        /// <remarks/>
        ar_KW,
        
        /// <remarks/>
        ar_LB,
        
        /// <remarks/>
        ar_LY,
        
        /// <remarks/>
        ar_MA,
        
        /// <remarks/>
        ar_OM,
        
        /// <remarks/>
        ar_QA,
        
        /// <remarks/>
        ar_SA,
        
        /// <remarks/>
        ar_SD,
        
        /// <remarks/>
        ar_SY,
        
        /// <remarks/>
        ar_TN,
        
        /// <remarks/>
        ar_YE,
        
        /// <remarks/>
        @as,
        
        /// <remarks/>
        ay,
        
        /// <remarks/>
        az,
        
        /// <remarks/>
        az_AZ_Cyrl,
        
        /// <remarks/>
        az_AZ_Latn,
        
        /// <remarks/>
        ba,
        
        /// <remarks/>
        be,
        
        /// <remarks/>
        be_BY,
        
        /// <remarks/>
        bg,
        
        /// <remarks/>
        bg_BG,
        
        /// <remarks/>
        bh,
        
        /// <remarks/>
        bi,
        
        /// <remarks/>
        bn,
        
        /// <remarks/>
        bo,
        
        /// <remarks/>
        br,
        
        /// <remarks/>
        ca,
        
        /// <remarks/>
        ca_ES,
        
        /// <remarks/>
        co,
        
        /// <remarks/>
        cs,
        
        /// <remarks/>
        cs_CZ,
        
        /// <remarks/>
        cy,
        
        /// <remarks/>
        da,
        
        /// <remarks/>
        da_DK,
        
        /// <remarks/>
        de,
        
        /// <remarks/>
        de_AT,
        
        /// <remarks/>
        de_CH,
        
        /// <remarks/>
        de_DE,
        
        /// <remarks/>
        de_LI,
        
        /// <remarks/>
        de_LU,
        
        /// <remarks/>
        dz,
        
        /// <remarks/>
        el,
        
        /// <remarks/>
        el_CY,
        
        /// <remarks/>
        el_GR,
        
        /// <remarks/>
        en,
        
        /// <remarks/>
        en_AU,
        
        /// <remarks/>
        en_BZ,
        
        /// <remarks/>
        en_CA,
        
        /// <remarks/>
        en_CB,
        
        /// <remarks/>
        en_GB,
        
        /// <remarks/>
        en_IE,
        
        /// <remarks/>
        en_IN,
        
        /// <remarks/>
        en_JM,
        
        /// <remarks/>
        en_MT,
        
        /// <remarks/>
        en_NZ,
        
        /// <remarks/>
        en_PH,
        
        /// <remarks/>
        en_SG,
        
        /// <remarks/>
        en_TT,
        
        /// <remarks/>
        en_US,
        
        /// <remarks/>
        en_ZA,
        
        /// <remarks/>
        en_ZW,
        
        /// <remarks/>
        eo,
        
        /// <remarks/>
        es,
        
        /// <remarks/>
        es_AR,
        
        /// <remarks/>
        es_BO,
        
        /// <remarks/>
        es_CL,
        
        /// <remarks/>
        es_CO,
        
        /// <remarks/>
        es_CR,
        
        /// <remarks/>
        es_DO,
        
        /// <remarks/>
        es_EC,
        
        /// <remarks/>
        es_ES,
        
        /// <remarks/>
        es_GT,
        
        /// <remarks/>
        es_HN,
        
        /// <remarks/>
        es_MX,
        
        /// <remarks/>
        es_NI,
        
        /// <remarks/>
        es_PA,
        
        /// <remarks/>
        es_PE,
        
        /// <remarks/>
        es_PR,
        
        /// <remarks/>
        es_PY,
        
        /// <remarks/>
        es_SV,
        
        /// <remarks/>
        es_US,
        
        /// <remarks/>
        es_UY,
        
        /// <remarks/>
        es_VE,
        
        /// <remarks/>
        et,
        
        /// <remarks/>
        et_EE,
        
        /// <remarks/>
        eu,
        
        /// <remarks/>
        eu_ES,
        
        /// <remarks/>
        fa,
        
        /// <remarks/>
        fa_IR,
        
        /// <remarks/>
        fi,
        
        /// <remarks/>
        fi_FI,
        
        /// <remarks/>
        fj,
        
        /// <remarks/>
        fo,
        
        /// <remarks/>
        fo_FO,
        
        /// <remarks/>
        fr,
        
        /// <remarks/>
        fr_BE,
        
        /// <remarks/>
        fr_CA,
        
        /// <remarks/>
        fr_CH,
        
        /// <remarks/>
        fr_FR,
        
        /// <remarks/>
        fr_LU,
        
        /// <remarks/>
        fr_MC,
        
        /// <remarks/>
        fy,
        
        /// <remarks/>
        ga,
        
        /// <remarks/>
        ga_IE,
        
        /// <remarks/>
        gd,
        
        /// <remarks/>
        gl,
        
        /// <remarks/>
        gl_ES,
        
        /// <remarks/>
        gn,
        
        /// <remarks/>
        gu,
        
        /// <remarks/>
        gu_IN,
        
        /// <remarks/>
        ha,
        
        /// <remarks/>
        he,
        
        /// <remarks/>
        he_IL,
        
        /// <remarks/>
        hi,
        
        /// <remarks/>
        hi_IN,
        
        /// <remarks/>
        hr,
        
        /// <remarks/>
        hr_HR,
        
        /// <remarks/>
        hu,
        
        /// <remarks/>
        hu_HU,
        
        /// <remarks/>
        hy,
        
        /// <remarks/>
        hy_AM,
        
        /// <remarks/>
        ia,
        
        /// <remarks/>
        id,
        
        /// <remarks/>
        id_ID,
        
        /// <remarks/>
        ie,
        
        /// <remarks/>
        ik,
        
        /// <remarks/>
        @in,
        
        /// <remarks/>
        in_ID,
        
        /// <remarks/>
        @is,
        
        /// <remarks/>
        is_IS,
        
        /// <remarks/>
        it,
        
        /// <remarks/>
        it_CH,
        
        /// <remarks/>
        it_IT,
        
        /// <remarks/>
        iw,
        
        /// <remarks/>
        iw_IL,
        
        /// <remarks/>
        ja,
        
        /// <remarks/>
        ja_JP,
        
        /// <remarks/>
        ji,
        
        /// <remarks/>
        jw,
        
        /// <remarks/>
        ka,
        
        /// <remarks/>
        ka_GE,
        
        /// <remarks/>
        kk,
        
        /// <remarks/>
        kk_KZ,
        
        /// <remarks/>
        kl,
        
        /// <remarks/>
        km,
        
        /// <remarks/>
        kn,
        
        /// <remarks/>
        kn_IN,
        
        /// <remarks/>
        ko,
        
        /// <remarks/>
        ko_KR,
        
        /// <remarks/>
        ks,
        
        /// <remarks/>
        ku,
        
        /// <remarks/>
        ky,
        
        /// <remarks/>
        ky_KG,
        
        /// <remarks/>
        la,
        
        /// <remarks/>
        ln,
        
        /// <remarks/>
        lo,
        
        /// <remarks/>
        lt,
        
        /// <remarks/>
        lt_LT,
        
        /// <remarks/>
        lv,
        
        /// <remarks/>
        lv_LV,
        
        /// <remarks/>
        mg,
        
        /// <remarks/>
        mi,
        
        /// <remarks/>
        mk,
        
        /// <remarks/>
        mk_MK,
        
        /// <remarks/>
        ml,
        
        /// <remarks/>
        mn,
        
        /// <remarks/>
        mn_MN,
        
        /// <remarks/>
        mo,
        
        /// <remarks/>
        mr,
        
        /// <remarks/>
        mr_IN,
        
        /// <remarks/>
        ms,
        
        /// <remarks/>
        ms_BN,
        
        /// <remarks/>
        ms_MY,
        
        /// <remarks/>
        mt,
        
        /// <remarks/>
        mt_MT,
        
        /// <remarks/>
        my,
        
        /// <remarks/>
        na,
        
        /// <remarks/>
        nb_NO,
        
        /// <remarks/>
        ne,
        
        /// <remarks/>
        nl,
        
        /// <remarks/>
        nl_BE,
        
        /// <remarks/>
        nl_NL,
        
        /// <remarks/>
        nn_NO,
        
        /// <remarks/>
        no,
        
        /// <remarks/>
        no_NO,
        
        /// <remarks/>
        oc,
        
        /// <remarks/>
        om,
        
        /// <remarks/>
        or,
        
        /// <remarks/>
        pa,
        
        /// <remarks/>
        pa_IN,
        
        /// <remarks/>
        pl,
        
        /// <remarks/>
        pl_PL,
        
        /// <remarks/>
        ps,
        
        /// <remarks/>
        pt,
        
        /// <remarks/>
        pt_BR,
        
        /// <remarks/>
        pt_PT,
        
        /// <remarks/>
        qu,
        
        /// <remarks/>
        rm,
        
        /// <remarks/>
        rn,
        
        /// <remarks/>
        ro,
        
        /// <remarks/>
        ro_RO,
        
        /// <remarks/>
        ru,
        
        /// <remarks/>
        ru_RU,
        
        /// <remarks/>
        rw,
        
        /// <remarks/>
        sa,
        
        /// <remarks/>
        sa_IN,
        
        /// <remarks/>
        sd,
        
        /// <remarks/>
        sg,
        
        /// <remarks/>
        sh,
        
        /// <remarks/>
        si,
        
        /// <remarks/>
        sk,
        
        /// <remarks/>
        sk_SK,
        
        /// <remarks/>
        sl,
        
        /// <remarks/>
        sl_SI,
        
        /// <remarks/>
        sm,
        
        /// <remarks/>
        sn,
        
        /// <remarks/>
        so,
        
        /// <remarks/>
        sq,
        
        /// <remarks/>
        sq_AL,
        
        /// <remarks/>
        sr,
        
        /// <remarks/>
        sr_BA,
        
        /// <remarks/>
        sr_CS,
        
        /// <remarks/>
        sr_ME,
        
        /// <remarks/>
        sr_RS,
        
        /// <remarks/>
        sr_SP_Cyrl,
        
        /// <remarks/>
        sr_SP_Latn,
        
        /// <remarks/>
        ss,
        
        /// <remarks/>
        st,
        
        /// <remarks/>
        su,
        
        /// <remarks/>
        sv,
        
        /// <remarks/>
        sv_FI,
        
        /// <remarks/>
        sv_SE,
        
        /// <remarks/>
        sw,
        
        /// <remarks/>
        sw_KE,
        
        /// <remarks/>
        ta,
        
        /// <remarks/>
        ta_IN,
        
        /// <remarks/>
        te,
        
        /// <remarks/>
        te_IN,
        
        /// <remarks/>
        tg,
        
        /// <remarks/>
        th,
        
        /// <remarks/>
        th_TH,
        
        /// <remarks/>
        ti,
        
        /// <remarks/>
        tk,
        
        /// <remarks/>
        tl,
        
        /// <remarks/>
        tn,
        
        /// <remarks/>
        to,
        
        /// <remarks/>
        tr,
        
        /// <remarks/>
        tr_TR,
        
        /// <remarks/>
        ts,
        
        /// <remarks/>
        tt,
        
        /// <remarks/>
        tt_RU,
        
        /// <remarks/>
        tw,
        
        /// <remarks/>
        uk,
        
        /// <remarks/>
        uk_UA,
        
        /// <remarks/>
        ur,
        
        /// <remarks/>
        ur_PK,
        
        /// <remarks/>
        uz,
        
        /// <remarks/>
        uz_UZ_Cyrl,
        
        /// <remarks/>
        uz_UZ_Latn,
        
        /// <remarks/>
        vi,
        
        /// <remarks/>
        vi_VN,
        
        /// <remarks/>
        vo,
        
        /// <remarks/>
        wo,
        
        /// <remarks/>
        xh,
        
        /// <remarks/>
        yo,
        
        /// <remarks/>
        zh,
        
        /// <remarks/>
        zh_CHS,
        
        /// <remarks/>
        zh_CHT,
        
        /// <remarks/>
        zh_CN,
        
        /// <remarks/>
        zh_HK,
        
        /// <remarks/>
        zh_MO,
        
        /// <remarks/>
        zh_SG,
        
        /// <remarks/>
        zh_TW,
        
        /// <remarks/>
        zu,
    }
}
