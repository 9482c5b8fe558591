using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CatCommon.ExceptionLog;

namespace CatDataCollector.ExtCheckedListBox
{
	/// <summary>
	/// A checked list box whose check states change only while mbAuthorizeCheck is true. A user can
	/// toggle an item only by clicking its checkbox area; clicks on the text and the space key
	/// leave the state unchanged.
	/// </summary>
	public class ExtCheckedListBox : CheckedListBox
	{
		/// <summary>
		/// This is true only during one of this class's own check changes; every other time,
		/// ItemCheck reverts the change.
		/// </summary>
		private bool mbAuthorizeCheck;

		private System.ComponentModel.IContainer components;

		public enum Direction
		{
			TOP,
			UP,
			DOWN,
			BOTTOM
		}

		public ExtCheckedListBox()
		{
			InitializeComponent();

			// Every SetItemChecked and Items.Add with a check state raises ItemCheck, so each
			// internal change has to raise the flag first.
			ItemCheck += new ItemCheckEventHandler( ItemCheckEventHandler );
			MouseDown += new MouseEventHandler( MouseDownEventHandler );
			mbAuthorizeCheck = false;
		}

		/// <summary>
		/// Move the selected item.
		/// </summary>
		/// <param name="direction"></param>
		public void MoveSelectedItem( ExtCheckedListBox.Direction direction )
		{
			try
			{
				// get the index of the selected item
				int index = SelectedIndex;
				int numberOfItems = Items.Count;

				// When nothing is selected, the method returns before the flag is touched.
				if( index == -1 )
				// no item selected
				{
					// return without moving anything
					return;
				}

				// set the flag to OK check state changes
				mbAuthorizeCheck = true;

				switch( direction )
				{
					case Direction.TOP:
						// is not at the top yet?
						if( index > 0 )
						{
							// A newly inserted entry starts unchecked, so the state is read here
							// and reapplied to the copy.
							bool bChecked = GetItemChecked( index );

							// move the item to top
							Items.Insert( 0, SelectedItem );
							SetItemChecked( 0, bChecked );
							// Inserting at 0 shifts the original down by one. For example, from
							// index 3 the copy goes to 0 and the original moves to 4.
							Items.RemoveAt( index + 1 );
							// Mono keeps check states by item, so removing the original unchecked
							// the copy as well; the state is set again after each removal below.
							SetItemChecked( 0, bChecked );

							SelectedIndex = 0;
						}
					break;
					case Direction.UP:
						// is not at the top yet?
						if( index > 0 )
						{
							bool bChecked = GetItemChecked( index );

							// move the item up
							Items.Insert( index - 1, SelectedItem );
							SetItemChecked( index - 1, bChecked );
							// Inserting at index-1 pushes the original from index to index+1.
							Items.RemoveAt( index + 1 );
							SetItemChecked( index - 1, bChecked );

							SelectedIndex = index - 1;
						}
						break;
					case Direction.DOWN:
						// is not at the bottom yet?
						if( index < numberOfItems - 1 )
						{
							bool bChecked = GetItemChecked( index );

							// move the item down
							Items.Insert( index + 2, SelectedItem );
							SetItemChecked( index + 2, bChecked );
							Items.RemoveAt( index );
							SetItemChecked( index + 1, bChecked );

							// After the removal, the copy that was inserted at index+2 sits at
							// index+1.
							SelectedIndex = index + 1;
						}
						break;
					case Direction.BOTTOM:
						// is not at the bottom yet?
						if( index < numberOfItems - 1 )
						{
							bool bChecked = GetItemChecked( index );

							// move the item to bottom
							Items.Add( SelectedItem, bChecked );
							Items.RemoveAt( index );
							SetItemChecked( numberOfItems - 1, bChecked );

							SelectedIndex = numberOfItems - 1;
						}
						break;
				}

				// reset the flag
				mbAuthorizeCheck = false;
			}
			catch( Exception e )
			{
				ExceptionLog.Instance.Write( "ExtCheckedListBox.MoveSelectedItem", e );
			}
		}

		/// <summary>
		/// Add an item, choosing whether it's checked or not.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="bChecked"></param>
		public void AddItem( object item, bool bChecked )
		{
			try
			{
				// set the flag to OK check state changes
				mbAuthorizeCheck = true;

				Items.Add( item, bChecked );

				// reset the flag
				mbAuthorizeCheck = false;
			}
			catch( Exception e )
			{
				ExceptionLog.Instance.Write( "ExtCheckedListBox.AddItem", e );
			}
		}

		/// <summary>
		/// Set all the items to either 'checked' or 'unchecked'.
		/// </summary>
		/// <param name="bChecked"></param>
		public void SetAllItemsChecked( bool bChecked )
		{
			try
			{
				// set the flag to OK check state changes
				mbAuthorizeCheck = true;

				for( int i = 0; i < Items.Count; i++ )
				{
					SetItemChecked( i, bChecked );
				}

				// reset the flag
				mbAuthorizeCheck = false;
			}
			catch( Exception e )
			{
				ExceptionLog.Instance.Write( "ExtCheckedListBox.SetAllItemsChecked", e );
			}
		}

		/// <summary>
		/// Handle the Paint event.
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint( PaintEventArgs pe )
		{
			base.OnPaint( pe );
		}

		/// <summary>
		/// Handle the Item Check event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ItemCheckEventHandler( object sender, ItemCheckEventArgs e )
		{
			try
			{
				if( !mbAuthorizeCheck )
				{
					// Undoes any check change this class did not start, such as the default click
					// or space-key toggle.
					e.NewValue = e.CurrentValue;
				}
			}
			catch( Exception ex )
			{
				ExceptionLog.Instance.Write( "ExtCheckedListBox.ItemCheckEventHandler", ex );
			}
		}

		/// <summary>
		/// Handle the Mouse Down event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MouseDownEventHandler( object sender, MouseEventArgs e )
		{
			try
			{
				Point mousePosition = PointToClient( Control.MousePosition );

				// Test for clicking on checkbox
				for ( int i = 0; i < Items.Count; i++ )
				{
					Rectangle rTest = GetItemRectangle( i );

					// set the width to be the same as a displayed checkbox
					rTest.Width = 16;

					// inside?
					if ( rTest.Contains( mousePosition ) )
					{
						// set the flag to OK check state changes
						mbAuthorizeCheck = true;

						// change the check state
						bool bCheckState = !GetItemChecked( i );
						SetItemChecked( i, bCheckState );

						// reset the flag
						mbAuthorizeCheck = false;

						// At most one item is toggled per mouse press.
						break;
					}
				}
			}
			catch( Exception ex )
			{
				ExceptionLog.Instance.Write( "ExtCheckedListBox.MouseDownEventHandler", ex );
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
