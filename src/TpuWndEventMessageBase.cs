using System.Drawing;
using System;
using System.Threading;

using DRAVEVIO.Robotics.Paint.Logging;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using DRAVEVIO.Robotics.Paint.Controller.IRC5;
using DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog;

namespace DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog
{
    public partial class TpuWndEventMessageBase : TpuWindowBaseRobot
	{
		#region TpuWndEventMessageBase( )
		/// <summary>
		///		TpuWndEventMessageBase
		/// </summary>
		internal TpuWndEventMessageBase( ) : base()
		{
			// Any exception from designer setup or image loading is logged and swallowed, so the
			// window can exist with missing controls or an empty image list.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Initialize ImageList/Images
				_imageList = new System.Windows.Forms.ImageList( );
				// FillImageList builds its own ImageList, so the one created just above is always
				// replaced. The list is static, so every new window reloads and replaces the icons
				// shared by all instances.
				FillImageList( );
			}
			catch ( Exception exc )
			{
				Log.Exception( exc );
			}
		}
		#endregion // TpuWndEventMessageBase()


		#region TpuDeactivate()
		/// <summary>
		/// Called when TPU application is deactivated
		/// </summary>
		protected override void TpuDeactivate()
		{
			try
			{
				// Base class
				//
				base.TpuDeactivate ();

				// clear
				this.lblID.Text = String.Empty;
				this.lblTime.Text = String.Empty;
				this.lblTitle.Text = String.Empty;
				this.tbDescription.Text = String.Empty;

			}
			catch ( Exception exc )
			{
				Log.Exception(exc);
			}
		} //end of TpuDeactivate()
		#endregion


		/// <summary>
		/// Guards only the loading flag; the check in NewMessage and the set in NewEventMessage do
		/// not form one atomic step.
		/// </summary>
		private object lockObject = new object();
		internal void NewMessage(object value)
		{
			try
			{
				// new message
				//
				lock (lockObject)
				{
					// A message that arrives while a previous one is being filled in is dropped,
					// not queued. The flag is set on the UI thread, so this only skips calls made
					// during that short synchronous part.
					if (this.loading)
					{
						return;
					}
				}

				//[Strongly Typed]
				Message msg = value as Message;
				if (null == msg)
					return;

				// thread invoke
				//
				BeginInvoke( new Handler<Message>( this.NewEventMessage ), new object[] { msg} );
			}
			catch ( Exception exc )
			{
				Log.Exception(exc);
			}
		} //end of NewMessage()


		/// <summary>
		/// From the Screenprovider adapter to here the message is a base type.  We make sure that
		/// the message has the correct type before beginning any threading dispatcher etc.
		/// </summary>
		private volatile bool loading = false;
		/// <summary>
		/// The message last shown, set and read on the UI thread.
		/// </summary>
		private Message _shownMessage;
		/// <summary>
		/// Runs on the UI thread. Only the label setup is synchronous; title, description and
		/// actions arrive later through the thread-pool work item.
		/// </summary>
		private void NewEventMessage(DRAVEVIO.Robotics.Paint.Controller.IRC5.EventLog.Message message)
		{
			lock (lockObject)
			{
				this.loading = true;
			}

			try
			{
                #region work
                // Obtaining properties and putting them in the right labels
                //
				if (null == message)
					return;

				// MDAC / CIP
				//
				this.lblID.Text = message.ID.ToString();

				// Time: CIP
				//
				// Fixed invariant format, independent of the pendant's culture, e.g. 2014-03-07
				// 16:05:09.
				this.lblTime.Text = message.Time.ToString("yyyy-MM-dd HH:mm:ss");
			
				// Image: CIP
				//
				this.pbImage.Image = GetEventTypeImage(message.Type);

				// NOTE:
				//
				this._shownMessage = message;
				this.lblTitle.Text = this.GetString( "Loading" );
				// Placeholder until the background item posts the real text; an older item's late
				// BeginInvoke is dropped once a later message is shown.
				this.tbDescription.Text = this.GetString("Loading");
                #endregion

				// Reading Title, Description and Actions may be slow, so it runs off the UI
				// thread. Each result is posted back with BeginInvoke because controls may only be
				// touched on their creating thread.
				WaitCallback getTitleDelegate = delegate(object o)
				{
					// Logged here: an exception left on a pool thread would end the whole program.
					try
					{
						/*
						 * !!! NOTE !!!
						 * Loading the Description/Solution Field of EventLog messages
						 * is a slow process.  This is a good candidate for multithreading.
						 */

						// Message.Title
						string title = message.Title;
						// A null title leaves the "Loading" placeholder in place.
						if (null != title)
						{
							// Invoke BeginInvoke - another thread has to do it
							BeginInvoke(new Handler(delegate()
							{
								// A later message is shown already; its own work item fills in its text.
								if (message != _shownMessage)
									return;
								lblTitle.Text = title;
							}));
						}
					
						System.Text.StringBuilder sb
							= new System.Text.StringBuilder();

						// Message.Description
						if (null != message.Description)
						{
							// The description text uses <br/> for line breaks; the text box needs
							// CRLF. A blank line separates description from actions.
							sb.Append(message.Description.Replace("<br/>", "\r\n") );
							sb.Append("\r\n\r\n");
						}

						// Message.Actions
						if ( null != message.Actions )
							sb.Append(message.Actions.Replace("<br/>", "\r\n"));

					
						// NOTE: We must use a BeginInvoke here, because a new thread
						// accessing a control (however not modify it's state) will 
						// throw an InvalidOperationException.
						BeginInvoke(new Handler(delegate()
						{
							if (message != _shownMessage)
								return;

							// Message.Description
							tbDescription.Text = sb.ToString();

							// NOTE: Default webpage size does not call OnResize *at all*,
							// we must force an invalidate, which calls s OnResize
							tbDescription.Invalidate();
						}));
					}
					catch (Exception exc)
					{
						Log.Exception(exc);
					}
				};

				// trigger thread
				ThreadPool.QueueUserWorkItem(getTitleDelegate);

				// NOTE:
				// Invalidate is not required, because after Message.Description
				// is updated in the BeginInvoke, the TPU Screen itself will be
				// repainted.
				//
				base.Invalidate();

				if (!this.TpuIsActive) // 6.2 TPUScreen is now obsolete
					m_iTpuApplication.TpuShow(this);
			}
			catch (Exception exc)
			{
				Log.Exception(exc);
			}
			finally
			{
				lock (lockObject)
				{
					// Reset in finally so an exception while filling labels cannot leave
					// NewMessage ignoring every later message.
					this.loading = false;
				}
			}
		}



		#region GetEventTypeImage()
		/// <summary>
		/// Returns the corresponding image of the EventType
		/// </summary>
		/// <param name="et">The event type</param>
		/// <returns>Image</returns>
        private Image GetEventTypeImage( EventType et )
		{
			try
			{
                // Indexes match the insertion order in FillImageList: 0 error, 1 warning icon for
                // Instruction, 2 information.
                switch( et )
                {
				case EventType.Error:
                    return _imageList.Images[0];
				case EventType.Instruction:
					return _imageList.Images[1];
				case EventType.Information:
					return _imageList.Images[2];
				// Any other event type, or an image list that failed to load, ends in the throw
				// below; the caller's catch then logs it and skips the rest of the display.
				default:
					break;
				}
			}
			catch (Exception exc)
			{
				Log.Exception(exc);
			}

			// fall back option -- if no image was returned
			//
			throw (new System.Exception(this.GetType().ToString() + "::GetEventTypeImage(...)"));
		} //end of GetEventTypeImage()
		#endregion GetEventTypeImage


		#region FillImageList()
		/// <summary>
		/// Function will create ImageList and fill it with images
		/// </summary>
		private void FillImageList()
		{
			string strFile = String.Empty;										// image file
			
			try
			{
				// Each Bitmap keeps its file open until disposed. If a file is missing, later
				// icons are not added and their indexes fail in GetEventTypeImage.
				_imageList = new System.Windows.Forms.ImageList( );
				_imageList.ImageSize = new Size( 24, 24 );

				strFile = TpuControlBase.ResourceFolder + "Error24.gif";
				_imageList.Images.Add( new Bitmap( strFile ) );

				strFile = TpuControlBase.ResourceFolder + "Warning24.gif";
				_imageList.Images.Add( new Bitmap( strFile ) );

				strFile = TpuControlBase.ResourceFolder + "Information24.gif";
				_imageList.Images.Add( new Bitmap( strFile ) );
			}
			catch ( Exception  exc )
			{
				Log.Exception( exc );
			}
		}

		private static System.Windows.Forms.ImageList _imageList = null;
		#endregion FillImageList()
	} //end of public partial class TpuWndEventMessageBase
} //end of namespace DRAVEVIO.Robotics.Paint.TPU.Screens.EventLog
