namespace Fenrorix.Ui
{
	/// <summary>
	/// Represents a rectangular insets.
	/// </summary>
	public struct Insets
	{
		/// <summary>
		/// The fields are public and the properties only wrap them, so both can be used to set the
		/// same value. As a struct, each assignment copies all four values.
		/// </summary>
		public int top, left, bottom, right;


		/// <summary>
		/// Initializes a new instance of the Insets structure with the specified indentation size.
		/// </summary> 
		/// <param name="topBottom">Top and bottom indentation size.</param>
		/// <param name="leftRight">Left and right indentation size.</param>
		public Insets(int topBottom, int leftRight) : this(topBottom, leftRight, topBottom, leftRight)
		{
		}


		/// <summary>
		/// Initializes a new instance of the Insets structure with the specified indentation size.
		/// </summary>
		/// <param name="top">Top indentation size.</param>
		/// <param name="left">Left indentation size.</param>
		/// <param name="right">Right indentation size.</param>
		/// <param name="bottom">Bottom indentation size.</param>
		public Insets(int top, int left, int bottom, int right)
		{
			// The parameter order is top, left, bottom, right. So new Insets(2, 4) gives top 2,
			// left 4, bottom 2 and right 4.
			this.top = top;
			this.left = left;
			this.bottom = bottom;
			this.right = right;
		}


		/// <summary>
		/// Gets or sets the top indentation size.
		/// </summary>
		public int Top
		{
			get { return top; }
			set { top = value; }
		}


		/// <summary>
		/// Gets or sets the left indentation size.
		/// </summary>
		public int Left
		{
			get { return left; }
			set { left = value; }
		}


		/// <summary>
		/// Gets or sets the bottom indentation size.
		/// </summary>
		public int Bottom
		{
			get { return bottom; }
			set { bottom = value; }
		}


		/// <summary>
		/// Gets or sets the right indentation size.
		/// </summary>
		public int Right
		{
			get { return right; }
			set { right = value; }
		}
	}
}
