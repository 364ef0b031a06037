namespace P3Tools
{
	/// <summary>
	/// The name box of frmName, for a bank's name.
	/// </summary>
	public class frmBankName : frmName
	{
		public frmBankName()
		{
			this.Text = "Set/Edit Bank Name";
		}

		public string BankName
		{
			get
			{
				return (ItemName);
			}
			set
			{
				ItemName = value;
			}
		}
	}
}
