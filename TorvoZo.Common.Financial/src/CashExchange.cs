/*
 * Converts Cash, a set of denominations with counts, into Money of one reference currency by
 * sending token denominations to a TokenExchange and all others to a MoneyExchange. Both exchanges
 * must share the reference currency. Every constructor, the deserializing one included, subscribes
 * to their ValueChanged events, so a change in either is raised again as this object's own
 * ValueChanged. Setting ReferenceCurrency unhooks the old pair and swaps in two new exchanges, and
 * serialization stores only the two exchanges.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace TorvoZo.Common.Financial {
	[Serializable()]
	public class CashExchange:ISerializable {
		MoneyExchange _moneyExchange;
		TokenExchange _tokenExchange;

		public CashExchange(MoneyExchange moneyExchange,TokenExchange tokenExchange) {
			if (moneyExchange==null)
				throw new ArgumentNullException("moneyExchange");
			if (tokenExchange==null)
				throw new ArgumentNullException("tokenExchange");

			// Token and money results are summed into one Money in the money exchange's reference
			// currency, so the token exchange has to use the same one.
			if (moneyExchange.ReferenceCurrency!=tokenExchange.ReferenceCurrency)
				throw new ArgumentException("ReferenceCurrency must be the same");

			_moneyExchange=moneyExchange;
			_tokenExchange=tokenExchange;

			registerEvents();
		}
		public CashExchange(MoneyExchange moneyExchange) {
			if (moneyExchange==null)
				throw new ArgumentNullException("moneyExchange");

			_moneyExchange=moneyExchange;
			// Pairs the given exchange with a new TokenExchange on the same reference currency.
			_tokenExchange=new TokenExchange(moneyExchange.ReferenceCurrency);

			registerEvents();
		}
		public CashExchange(Currency referenceCurrency) {
			if (referenceCurrency == null)
				throw new ArgumentNullException("referenceCurrency must not be null");

			_moneyExchange=new MoneyExchange(referenceCurrency);
			_tokenExchange=new TokenExchange(referenceCurrency);

			registerEvents();
		}
		public CashExchange(string currencyCode): this(new Currency(currencyCode)) { }

		#region Events
		public event EventHandler ValueChanged;
		/// <summary>
		/// Forwards a change from either inner exchange and replaces the sender and args with this
		/// instance and EventArgs.Empty.
		/// </summary>
		void onValueChanged(object sender,EventArgs e) {
			if (ValueChanged!=null)
				ValueChanged(this,EventArgs.Empty);
		}
		#endregion

		#region Serialization
		#region ISerializable Members
		[SecurityPermission(SecurityAction.Demand,SerializationFormatter=true)]
		protected CashExchange(SerializationInfo info,StreamingContext context) {
			if (info==null)
				throw new System.ArgumentNullException("info");

			// Only the exchanges are stored, so the subscriptions are rebuilt below; the as-casts
			// leave a field null if the stored value is not of that type.
			_moneyExchange=info.GetValue("moneyExchange",typeof(MoneyExchange)) as MoneyExchange;
			_tokenExchange=info.GetValue("tokenExchange",typeof(TokenExchange)) as TokenExchange;

			registerEvents();
		}

		[SecurityPermission(SecurityAction.Demand,SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info,StreamingContext context) {
			info.AddValue("moneyExchange",_moneyExchange,typeof(MoneyExchange));
			info.AddValue("tokenExchange",_tokenExchange,typeof(TokenExchange));
		}
		#endregion
		#endregion

		#region Register MonetaryExchange-Events
		private void registerEvents() {
			_moneyExchange.ValueChanged+=
				new EventHandler(onValueChanged);
			_tokenExchange.ValueChanged+=
				new EventHandler(onValueChanged);
		}

		private void deregisterEvents() {
			// Removing a newly built delegate works because delegates compare equal by target and
			// method.
			_moneyExchange.ValueChanged-=
				new EventHandler(onValueChanged);
			_tokenExchange.ValueChanged-=
				new EventHandler(onValueChanged);
		}
		#endregion

		public MoneyExchange MoneyExchange {
			get {
				return _moneyExchange;
			}
		}
		public TokenExchange TokenExchange {
			get {
				return _tokenExchange;
			}
		}
		public Currency ReferenceCurrency {
			get {
				return _moneyExchange.ReferenceCurrency;
			}
			set {
				// Rates held by the old exchanges are dropped; the old ones are unhooked first so
				// they stop raising this instance's event.
				if (value != _moneyExchange.ReferenceCurrency) {
					deregisterEvents();

					_moneyExchange = new MoneyExchange(value);
					_tokenExchange = new TokenExchange(value);

					registerEvents();

					if (ValueChanged != null)
						ValueChanged(this, EventArgs.Empty);
				}
			}
		}

		#region Convert
		public Money Convert(Cash cash) { return Convert(cash,false); }
		public Money Convert(Cash cash,bool ignoreToken) {
			// Denominations that CanConvert rejects are skipped and add nothing. For example, 3 of
			// a 2.00 denomination in currency X become Money 6.00 X, which the money exchange then
			// converts.
			Money result=new Money(0.0m,_moneyExchange.ReferenceCurrency);
			foreach(Denomination d in cash) {
				if (CanConvert(d))
					result+=convert(d,ignoreToken,cash[d]);
			}
			return result;
		}

		public bool CanConvert(Denomination denomination) {
			switch (denomination.Type) {
				case Denomination.DenominationTypes.Token:
					// Reached only when deserialization left this field null.
					if (_tokenExchange==null)
						return false;
					else return _tokenExchange.CanConvert(denomination);
				default:
					return _moneyExchange.CanConvert(denomination.Currency);
			}
		}

		private Money convert(Denomination d,bool ignoreToken,int amount) {
			Money result;
			switch(d.Type) {
				case Denomination.DenominationTypes.Token:
					// With ignoreToken set, tokens count as zero; otherwise the token exchange's
					// unit value is multiplied by the count.
					if (ignoreToken || _tokenExchange==null)
						result= Money.Zero;
					else
						result = _tokenExchange.Convert(d)*(decimal)amount;
					break;
				default:
					result = _moneyExchange.Convert(new Money(System.Convert.ToDecimal(amount)*d.NominalValue,d.Currency));
					break;
			}
			return result;
		}
		/// <summary>
		/// Converts a single unit without a CanConvert check.
		/// </summary>
		public Money Convert(Denomination denomination) { return convert( denomination,false,1 ); }
		#endregion
	}
}
