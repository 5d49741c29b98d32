namespace TorvoZo.Oss.Common.Apm
{
  /// <summary>
  /// Cash container codes.
  /// </summary>
  /// <remarks>
  /// <para>Do not change!</para>
  /// <para>Used in the database.</para>
  /// </remarks>
  [System.Serializable]
  public enum CashContainerCode
  {
    /// <summary>
    /// EasyCash: Cassette1 of BillToBill
    /// </summary>
    EasyCash_BillToBill_Cassette1 = 0,
    /// <summary>
    /// EasyCash: Cassette2 of BillToBill
    /// </summary>
    EasyCash_BillToBill_Cassette2 = 1,
    /// <summary>
    /// EasyCash: Cassette3 of BillToBill
    /// </summary>
    EasyCash_BillToBill_Cassette3 = 2,
    /// <summary>
    /// EasyCash: Banknote Cashbox of BillToBill
    /// </summary>
    EasyCash_BillToBill_BanknoteCashbox = 3,

    /// <summary>
    /// EasyCash: Hopper 1
    /// </summary>
    EasyCash_Hopper1 = 4,
    /// <summary>
    /// EasyCash: Hopper 2
    /// </summary>
    EasyCash_Hopper2 = 5,
    /// <summary>
    /// EasyCash: Hopper 3
    /// </summary>
    EasyCash_Hopper3 = 6,
    /// <summary>
    /// EasyCash: Hopper 4
    /// </summary>
    EasyCash_Hopper4 = 7,
    /// <summary>
    /// EasyCash: Hopper 5
    /// </summary>
    EasyCash_Hopper5 = 8,
    /// <summary>
    /// EasyCash: Hopper 6
    /// </summary>
    EasyCash_Hopper6 = 9,
    /// <summary>
    /// EasyCash: Coin Cashbox behind Hoppers
    /// </summary>
    EasyCash_CoinCashbox = 10,
    /// <summary>
    /// EasyCash: MEI Banknote Cashbox of Banknote Validator
    /// </summary>
    EasyCash_BanknoteValidator_MeiBanknoteCashbox = 11,

    /// <summary>
    /// PowerCash: Hopper 1
    /// </summary>
    PowerCash_Hopper1 = 12,
    /// <summary>
    /// PowerCash: Hopper 2
    /// </summary>
    PowerCash_Hopper2 = 13,
    /// <summary>
    /// PowerCash: Hopper 3
    /// </summary>
    PowerCash_Hopper3 = 14,
    /// <summary>
    /// PowerCash: Hopper 4
    /// </summary>
    PowerCash_Hopper4 = 15,
    /// <summary>
    /// PowerCash: Coin Cashbox behind Hoppers
    /// </summary>
    PowerCash_CoinCashbox = 16,
    /// <summary>
    /// PowerCash: Cassette 1 of dispenser type Fujitsu
    /// </summary>
    PowerCash_FujitsuDispenser_Cassette1 = 17,
    /// <summary>
    /// PowerCash: Cassette 2 of dispenser type Fujitsu
    /// </summary>
    PowerCash_FujitsuDispenser_Cassette2 = 18,
    /// <summary>
    /// PowerCash:Cassette 3 of dispenser type Fujitsu
    /// </summary>
    PowerCash_FujitsuDispenser_Cassette3 = 19,
    /// <summary>
    /// PowerCash: Reject box of dispenser type Fujitsu
    /// </summary>
    PowerCash_FujitsuDispenser_RejectBox = 20,
    /// <summary>
    /// PowerCash: Cassette 1 of dispenser type BillToBill
    /// </summary>
    PowerCash_BillToBill_Cassette1 = 21,
    /// <summary>
    /// PowerCash: Cassette 2 of dispenser type BillToBill
    /// </summary>
    PowerCash_BillToBill_Cassette2 = 22,
    /// <summary>
    /// PowerCash: Cassette 3 of dispenser type BillToBill
    /// </summary>
    PowerCash_BillToBill_Cassette3 = 23,
    /// <summary>
    /// PowerCash: Banknote Cashbox of dispenser type BillToBill
    /// </summary>
    PowerCash_BillToBill_BanknoteCashbox = 24,
    /// <summary>
    /// PowerCash: MEI Banknote Cashbox of Banknote Validator
    /// </summary>
    PowerCash_BanknoteValidator_MeiBanknoteCashbox = 25,
    /// <summary>
    /// PowerCash: BNA Banknote Cashbox of Banknote Validator
    /// </summary>
    PowerCash_BanknoteValidator_BnaBanknoteCashbox = 26,

    /// <summary>
    /// SmartCash extended: Hopper 1
    /// </summary>
    SmartCash_extended_Hopper1 = 27,
    /// <summary>
    /// SmartCash extended: Hopper 2
    /// </summary>
    SmartCash_extended_Hopper2 = 28,
    /// <summary>
    /// SmartCash extended: Hopper 3
    /// </summary>
    SmartCash_extended_Hopper3 = 29,
    /// <summary>
    /// SmartCash extended: Hopper 4
    /// </summary>
    SmartCash_extended_Hopper4 = 30,
    /// <summary>
    /// SmartCash extended: Hopper 5
    /// </summary>
    SmartCash_extended_Hopper5 = 31,
    /// <summary>
    /// SmartCash extended: Payout Hopper 1
    /// </summary>
    SmartCash_extended_PayoutHopper1 = 32,
    /// <summary>
    /// SmartCash extended: Payout Hopper 2
    /// </summary>
    SmartCash_extended_PayoutHopper2 = 33,
    /// <summary>
    /// SmartCash extended: Coin Cashbox behind Hoppers
    /// </summary>
    SmartCash_extended_CoinCashbox = 34,
    /// <summary>
    /// SmartCash: BNA Banknote Cashbox of Banknote Validator
    /// </summary>
    SmartCash_BanknoteValidator_Bna6_BanknoteCashbox = 35,
    /// <summary>
    /// SmartCash: MEI Banknote Cashbox of Banknote Validator
    /// </summary>
    SmartCash_BanknoteValidator_MeiScn83_BanknoteCashbox = 36,
    /// <summary>
    /// SmartCash: JCM Banknote Cashbox of Banknote Validator
    /// </summary>
    SmartCash_BanknoteValidator_JcmIpro_BanknoteCashbox = 37,
    /// <summary>
    /// SmartCash: BNR Banknote Cashbox of Recycler
    /// </summary>
    SmartCash_Recycler_Bnr_BanknoteCashbox = 38,
    /// <summary>
    /// SmartCash: Cassette 1 of dispenser type Bnr
    /// </summary>
    SmartCash_Recycler_Bnr_Cassette1 = 39,
    /// <summary>
    /// SmartCash: Cassette 2 of dispenser type Bnr
    /// </summary>
    SmartCash_Recycler_Bnr_Cassette2 = 40,
    /// <summary>
    /// SmartCash: Cassette 3 of dispenser type Bnr
    /// </summary>
    SmartCash_Recycler_Bnr_Cassette3 = 41,
    /// <summary>
    /// SmartCash: Cassette 4 of dispenser type Bnr
    /// </summary>
    SmartCash_Recycler_Bnr_Cassette4 = 42,
    /// <summary>
    /// SmartCash: Loder of dispenser type Bnr
    /// </summary>
    SmartCash_Recycler_Bnr_Loader = 43,
    /// <summary>
    /// SmartCash: SCR Banknote Cashbox of Recycler
    /// </summary>
    SmartCash_Recycler_Scr_BanknoteCashbox = 44,
    /// <summary>
    /// SmartCash: Cassette 1 of dispenser type Scr
    /// </summary>
    SmartCash_Recycler_Scr_Cassette1 = 45,
    /// <summary>
    /// SmartCash: Cassette 2 of dispenser type Scr
    /// </summary>
    SmartCash_Recycler_Scr_Cassette2 = 46,
    /// <summary>
    /// SmartCash: Escrow of dispenser type Scr
    /// </summary>
    SmartCash_Recycler_Scr_Escrow = 47,
    /// <summary>
    /// SmartCash: JcmIproRc Banknote Cashbox of Recycler
    /// </summary>
    SmartCash_Recycler_JcmIproRc_BanknoteCashbox = 48,
    /// <summary>
    /// SmartCash: Cassette 1 of dispenser type JcmIproRc
    /// </summary>
    SmartCash_Recycler_JcmIproRc_Cassette1 = 49,
    /// <summary>
    /// SmartCash: Cassette 2 of dispenser type JcmIproRc
    /// </summary>
    SmartCash_Recycler_JcmIproRc_Cassette2 = 50,
    /// <summary>
    /// SmartCash: Cassette 1 of dispenser type Fujitou
    /// </summary>
    SmartCash_Fujitsu_Dispenser_Cassette1 = 51,
    /// <summary>
    /// SmartCash: Cassette 2 of dispenser type Fujitou
    /// </summary>
    SmartCash_Fujitsu_Dispenser_Cassette2 = 52,
    /// <summary>
    /// SmartCash: Cassette 3 of dispenser type Fujitou
    /// </summary>
    SmartCash_Fujitsu_Dispenser_Cassette3 = 53,
    /// <summary>
    /// SmartCash: Reject Box of dispenser type Fujitou
    /// </summary>
    SmartCash_Fujitsu_Dispenser_RejectBox = 54,

    /// <summary>
    /// SmartCash standard: Hopper 1
    /// </summary>
    SmartCash_standard_Hopper1 = 55,
    /// <summary>
    /// SmartCash standard: Hopper 2
    /// </summary>
    SmartCash_standard_Hopper2 = 56,
    /// <summary>
    /// SmartCash standard: Hopper 3
    /// </summary>
    SmartCash_standard_Hopper3 = 57,
    /// <summary>
    /// SmartCash standard: Hopper 4
    /// </summary>
    SmartCash_standard_Hopper4 = 58,
    /// <summary>
    /// SmartCash standard: Payout Hopper 1
    /// </summary>
    SmartCash_standard_PayoutHopper1 = 59,
    /// <summary>
    /// SmartCash standard: Payout Hopper 2
    /// </summary>
    SmartCash_standard_PayoutHopper2 = 60,
    /// <summary>
    /// SmartCash standard: Coin Cashbox behind Hoppers
    /// </summary>
    SmartCash_standard_CoinCashbox = 61,

    /// <summary>
    /// SmartCash big multicoin: Hopper 1
    /// </summary>
    SmartCash_bigMulticoin_Hopper1 = 62,
    /// <summary>
    /// SmartCash big multicoin: Hopper 2
    /// </summary>
    SmartCash_bigMulticoin_Hopper2 = 63,
    /// <summary>
    /// SmartCash big multicoin: Hopper 3
    /// </summary>
    SmartCash_bigMulticoin_Hopper3 = 64,
    /// <summary>
    /// SmartCash big multicoin: Hopper 4
    /// </summary>
    SmartCash_bigMulticoin_Hopper4 = 65,
    /// <summary>
    /// SmartCash big multicoin: Payout Hopper 1
    /// </summary>
    SmartCash_bigMulticoin_PayoutHopper1 = 66,
    /// <summary>
    /// SmartCash big multicoin: Payout Hopper 2
    /// </summary>
    SmartCash_bigMulticoin_PayoutHopper2 = 67,
    /// <summary>
    /// SmartCash big multicoin: Coin Cashbox behind Hoppers
    /// </summary>
    SmartCash_bigMulticoin_CoinCashbox = 68,

    /// <summary>
    /// SmartCash big: Hopper 1
    /// </summary>
    SmartCash_big_Hopper1 = 69,
    /// <summary>
    /// SmartCash big: Hopper 2
    /// </summary>
    SmartCash_big_Hopper2 = 70,
    /// <summary>
    /// SmartCash big: Hopper 3
    /// </summary>
    SmartCash_big_Hopper3 = 71,
    /// <summary>
    /// SmartCash big: Payout Hopper 1
    /// </summary>
    SmartCash_big_PayoutHopper1 = 72,
    /// <summary>
    /// SmartCash big: Payout Hopper 2
    /// </summary>
    SmartCash_big_PayoutHopper2 = 73,
    /// <summary>
    /// SmartCash big: Coin Cashbox behind Hoppers
    /// </summary>
    SmartCash_big_CoinCashbox = 74,
    /// <summary>
    /// SmartCash: Banknote Cashbox of BillToBill
    /// </summary>
    SmartCash_BillToBill_BanknoteCashbox = 75,
    /// <summary>
    /// SmartCash: Cassette1 of BillToBill
    /// </summary>
    SmartCash_BillToBill_Cassette1 = 76,
    /// <summary>
    /// SmartCash: Cassette2 of BillToBill
    /// </summary>
    SmartCash_BillToBill_Cassette2 = 77,
    /// <summary>
    /// SmartCash: Cassette3 of BillToBill
    /// </summary>
    SmartCash_BillToBill_Cassette3 = 78,
    /// <summary>
    /// SmartCash refund: Payout Hopper 1
    /// </summary>
    SmartCash_refund_PayoutHopper1 = 79,
    /// <summary>
    /// SmartCash refund: Payout Hopper 2
    /// </summary>
    SmartCash_refund_PayoutHopper2 = 80
  }
}
