/*
 * Abstract base for a priced quote line item: subclasses supply cost, availability, database and
 * summary behaviour, and this class turns PriceEach into sell, freight, extended and tax figures.
 * GetSellPrice is the core step, and GetPriceWithFreight, GetExtendedPrice, GetTaxAmount,
 * IsMinimumPriceMet and AdjustedPricePerUnit all build on it. The shared state is parentPart: when
 * it is set, the part's plan costs, the quote's currency settings and its ShowDecimal flag apply.
 * When it is null, plan costs and conversion are skipped and amounts round to whole units.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;

public abstract class PricedItem
{
	public abstract double GetBaseCost(bool includeExtras);

	public abstract bool IsAvailable();

	public abstract string Location { get; set; }

	public abstract string Designation { get; set; }

	public abstract string ProductCode { get; }

	public abstract void WriteToDatabase(OdbcConnection connection, string tableName, int id, int index);

	public abstract Hashtable BuildSummary(bool includeDetails);

	public abstract void UpdateRecord(OdbcConnection connection, string tableName, int id, int index);

	public abstract bool IsCompatibleWith(AncillaryCatalog catalog);

	public abstract void LoadFromRow(DataTable table, int id, int index, DataRow row, string prefix);

	public abstract void Reset();

	public abstract double GetPriceWithOption(bool option);

	public abstract double GetPrice();

	/// <summary>
	/// Every new item starts with quantity 1 and copies the static DefaultTaxPerc as it stands at
	/// construction, so changing the default later does not alter existing items.
	/// </summary>
	protected PricedItem()
	{
		this.Quantity = 1;
		this.TaxPerc = PricedItem.DefaultTaxPerc;
		this.ItemNotes = "";
		this.RaiseOnNew = false;
	}

	public double GetExtendedPrice(bool includeBaseCost)
	{
		double result;
		if (!this.IsInProject || !this.parentPart.ParentQuote.ShowDecimal)
		{
			// In whole-unit mode the per-unit price is rounded away from zero before multiplying,
			// e.g. 12.5 becomes 13, times Quantity 3 gives 39.
			result = (double)((int)Math.Round(this.GetPriceWithFreight(includeBaseCost), MidpointRounding.AwayFromZero)) * (double)this.Quantity;
		}
		else
		{
			result = Math.Round(this.GetPriceWithFreight(includeBaseCost), 2) * (double)this.Quantity;
		}
		return result;
	}

	public double GetBaseLineCost()
	{
		// Base cost including extras times quantity, left unrounded.
		return this.GetBaseCost(true) * (double)this.Quantity;
	}

	public double GetPriceWithFreight(bool includeBaseCost)
	{
		double num = this.GetSellPrice(false);
		// Freight is a percentage of the sell price without base cost, e.g. 100 with FreightPerc 5
		// gives 105; base cost is added afterwards with no freight on it.
		num += num * (this.FreightPerc / 100.0);
		if (includeBaseCost)
		{
			num += this.GetBaseCost(true);
		}
		return num;
	}

	public double GetTaxAmount()
	{
		double result;
		double num = this.GetPriceWithFreight(true);
		if (!this.IsInProject || !this.parentPart.ParentQuote.ShowDecimal)
		{
			// Here tax is taken on the whole-unit amount and the result is not rounded, e.g. 104.6
			// becomes 105, and at 10 percent gives 10.5.
			result = (double)((int)Math.Round(num, MidpointRounding.AwayFromZero)) * (this.TaxPerc / 100.0);
		}
		else
		{
			result = Math.Round(num * (this.TaxPerc / 100.0), 2);
		}
		return result;
	}

	public double GetLineTax()
	{
		// Per-unit tax times quantity.
		return this.GetTaxAmount() * (double)this.Quantity;
	}

	/// <summary>
	/// True when the rounded minimum, converted to the output currency as the sell price is, is at
	/// or above the sell price, meaning the minimum sets the price.
	/// </summary>
	public bool IsMinimumPriceMet()
	{
		double num = this.ToOutputCurrency(this.MinimumSellPrice);
		if (this.IsInProject && this.parentPart.ParentQuote.ShowDecimal)
		{
			num = Math.Round(num, 2);
		}
		else
		{
			num = Math.Round(num, MidpointRounding.AwayFromZero);
		}
		int num2;
		if (num >= this.AdjustedPricePerUnit)
		{
			num2 = 1;
		}
		else
		{
			num2 = 0;
		}
		return num2 != 0;
	}

	public double GetSellPrice(bool includeBaseCost)
	{
		double num = this.PriceEach;
		if (this.IsInProject)
		{
			// The plan cost percentage for this item's Plan is taken off the price, e.g. 200 with
			// a plan cost of 25 gives 150. Plan must be a valid index into PlanCosts.
			num -= num * (this.parentPart.PlanCosts[this.Plan] / 100.0);
			num = Math.Round(num, 2);
		}
		// The minimum is compared in input-currency terms, before conversion, and replaces a lower
		// price.
		if (this.MinimumSellPrice > num)
		{
			num = this.MinimumSellPrice;
		}
		// An item in no project has no quote, so it is not converted and is rounded to whole
		// units, as a new quote is.
		num = this.ToOutputCurrency(num);
		if (includeBaseCost)
		{
			num += this.GetBaseCost(true);
		}
		if (this.IsInProject && this.parentPart.ParentQuote.ShowDecimal)
		{
			num = Math.Round(num, 2);
		}
		else
		{
			num = Math.Round(num, MidpointRounding.AwayFromZero);
		}
		return num;
	}

	/// <summary>
	/// The amount in the quote's output currency. Conversion is skipped when the rate is zero, so
	/// an unset rate leaves the amount unconverted, and for an item in no project.
	/// </summary>
	private double ToOutputCurrency(double amount)
	{
		if (this.IsInProject && this.parentPart.ParentQuote.OutputCurrency != this.parentPart.ParentQuote.DefaultCurrency && this.parentPart.ParentQuote.ExchangeRate != 0.0)
		{
			amount *= this.parentPart.ParentQuote.ExchangeRate;
		}
		return amount;
	}

	public QuotePart ParentPart
	{
		get
		{
			return this.parentPart;
		}
		set
		{
			this.parentPart = value;
		}
	}

	public bool IsInProject
	{
		get
		{
			int num;
			if (this.parentPart != null)
			{
				num = 1;
			}
			else
			{
				num = 0;
			}
			return num != 0;
		}
	}

	public bool IsAlternative
	{
		get
		{
			return this.isAlternative;
		}
		set
		{
			this.isAlternative = value;
		}
	}

	public int PJSheetID
	{
		get
		{
			return this.pjSheetId;
		}
		set
		{
			this.pjSheetId = value;
		}
	}

	public string PJSheetComment
	{
		get
		{
			return this.pjSheetComment;
		}
		set
		{
			this.pjSheetComment = value;
		}
	}

	public bool RaiseOnNew
	{
		get
		{
			return this.raiseOnNew;
		}
		set
		{
			this.raiseOnNew = value;
		}
	}

	public double PriceEach
	{
		get
		{
			return this.priceEach;
		}
		set
		{
			this.priceEach = value;
		}
	}

	public double MinimumSellPrice
	{
		get
		{
			return this.minimumSellPrice;
		}
		set
		{
			this.minimumSellPrice = value;
		}
	}

	public int Quantity
	{
		get
		{
			return this.quantity;
		}
		set
		{
			this.quantity = value;
		}
	}

	public char PricingPlan
	{
		get
		{
			char result;
			if (this.IsInProject)
			{
				// Inside a project the plan is shown as a letter offset from the part's first plan
				// letter; otherwise as a digit character, e.g. Plan 2 gives '2'.
				result = (char)(this.parentPart.FirstPlanLetter + this.Plan);
			}
			else
			{
				result = (char)(this.Plan + 48);
			}
			return result;
		}
	}

	public char AncilPricingPlan
	{
		get
		{
			char result;
			if (this.IsInProject)
			{
				result = (char)(this.parentPart.FirstPlanLetter + this.AncilPlan);
			}
			else
			{
				result = (char)(this.AncilPlan + 48);
			}
			return result;
		}
	}

	/// <summary>
	/// Sell price without base cost, the value IsMinimumPriceMet compares against.
	/// </summary>
	public double AdjustedPricePerUnit
	{
		get
		{
			return this.GetSellPrice(false);
		}
	}

	public int Plan
	{
		get
		{
			return this.plan;
		}
		set
		{
			this.plan = value;
		}
	}

	public int AncilPlan
	{
		get
		{
			return this.ancilPlan;
		}
		set
		{
			this.ancilPlan = value;
		}
	}

	public string ItemNotes
	{
		get
		{
			return this.itemNotes;
		}
		set
		{
			this.itemNotes = value;
		}
	}

	public double FreightPerc
	{
		get
		{
			return this.freightPerc;
		}
		set
		{
			this.freightPerc = value;
		}
	}

	public double TaxPerc
	{
		get
		{
			return this.taxPerc;
		}
		set
		{
			this.taxPerc = value;
		}
	}

	public string InputCurrency
	{
		get
		{
			return this.inputCurrency;
		}
		set
		{
			this.inputCurrency = value;
		}
	}

	public bool ShowAlert
	{
		get
		{
			return this.showAlert;
		}
		set
		{
			this.showAlert = value;
		}
	}

	public void SetPriceFromMarkup(double netPrice)
	{
		// Reverses the plan discount that GetSellPrice applies: with a plan cost of 25 the markup
		// is 1 / 0.75 - 1, about 0.3333, so a net price of 150 gives PriceEach 200. parentPart
		// must be set.
		double num = 1.0 / (1.0 - this.parentPart.PlanCosts[this.Plan] / 100.0) - 1.0;
		double num2 = netPrice;
		num2 += netPrice * num;
		this.PriceEach = Math.Round(num2, 2);
	}

	/// <summary>
	/// Shared by all items; read only by the constructor.
	/// </summary>
	public static double DefaultTaxPerc;

	private bool isAlternative;

	private int pjSheetId;

	private string pjSheetComment;

	private bool raiseOnNew;

	private double priceEach;

	private double minimumSellPrice;

	private int quantity;

	private int plan;

	private int ancilPlan;

	private string itemNotes;

	private double freightPerc;

	private double taxPerc;

	private string inputCurrency;

	private bool showAlert;

	/// <summary>
	/// Protected so subclasses can reach the owning part; null means the item is in no project.
	/// </summary>
	protected QuotePart parentPart;
}
