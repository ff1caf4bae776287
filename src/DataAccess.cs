/*
 * Wraps a SQLite connection obtained through the Xamarin.Forms DependencyService and gives typed
 * reads and writes for three tables: users, andon buttons and andon events. The constructor
 * creates each table if needed and loads its rows into an ObservableCollection for binding. If a
 * table is empty, it adds one default object to that collection. Readers treat the row with the
 * highest Id as the current user or the last event, and button lookups go by Id. Most calls run
 * inside a lock on one static object, so they are serialized across threads and instances.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using SQLite.Net;

namespace AndonApp
{
	public class DataAccess
	{
		/// <summary>
		/// Static, so every DataAccess instance serializes on the same monitor; Monitor is
		/// reentrant, which lets SaveButton call GetButton while already holding it.
		/// </summary>
		static object collisionLock = new object();
		SQLiteConnection database;
		/// <summary>
		/// In-memory copies of rows loaded at construction; the Save methods write to the database
		/// without adding to these collections, while the Delete methods remove from them.
		/// </summary>
		public ObservableCollection<Users> User { get; set; }
		public ObservableCollection<AndonButtons> AndonButton { get; set; }
		public ObservableCollection<AndonEvents> AndonEvent { get; set; }

		public DataAccess ()
		{
			// The connection comes from the platform implementation of ISQLite registered with
			// DependencyService.
			database = DependencyService.Get<ISQLite> ().GetConnection ();

			// CreateTable keeps an existing table and its rows, so the collection is filled with
			// what earlier runs stored.
			database.CreateTable<Users> ();
			User = new ObservableCollection<Users> (database.Table<Users> ());
			// The seed goes only into the collection; the table stays empty until something is
			// saved.
			if (!database.Table<Users> ().Any ()) 
			{
				AddNewUser ();
			}

			database.CreateTable<AndonButtons> ();
			AndonButton = new ObservableCollection<AndonButtons>(database.Table<AndonButtons>());
			if (!database.Table<AndonButtons>().Any())
			{
				AddNewAndonButton();
			};

			database.CreateTable<AndonEvents> ();
			AndonEvent = new ObservableCollection<AndonEvents> (database.Table<AndonEvents> ());
			if (!database.Table<AndonEvents> ().Any ())
			{
				AddNewAndonEvent();
			}
		}

		/// <summary>
		/// Appends a default non-admin user to the User collection only; no row is inserted.
		/// </summary>
		public void AddNewUser()
		{
			User.Add(new Users
				{
					Name = "Usuario",
					SystemAdmin = 0,
					Password = "Default"
				});
		}

		/// <summary>
		/// Adds one default button description to the collection without writing it to the table.
		/// </summary>
		public void AddNewAndonButton()
		{
			AndonButton.Add(new AndonButtons
				{
					ButtonPosition = 1,
					ButtonType = 4,
					ButtonColor = 3,
					ButtonTextL1Small = "paro por",
					ButtonTextL2Big = "calidad",
					ButtonTextL3Small = "",
					ButtonEventId = 4,
					ButtonSectionId = 1,
					ButtonImpliesStaffStop = 0,
					ButtonImpliesMachineStop = 0,
					ClickReasonDetails = 0
				});
		}

		/// <summary>
		/// Adds a placeholder event stamped with the current time to the collection only, so
		/// GetLastEventDateTime still sees an empty table.
		/// </summary>
		public void AddNewAndonEvent()
		{
			AndonEvent.Add(new AndonEvents
				{
					RecDateTime = DateTime.Now,
					ButtonClicked = 0,
					ButtonType = 0,
					UserId = 0,
					Printed = 0,
					DBIT = 0,
					UserTxt = "Usuario..."
				});
		}

		/// <summary>
		/// Returns the user with the largest Id, taken as the most recently saved one, or null when
		/// the table has no rows.
		/// </summary>
		public object GetCurrentUser()
		{
			lock (collisionLock)
			{
				return database.Query<Users> ("SELECT * FROM [Users] ORDER BY [Id] DESC").FirstOrDefault();
			}
		}

		public string GetCurrentUserName()
		{
			lock (collisionLock)
			{
				var user = database.Query<Users> ("SELECT * FROM [Users] ORDER BY [Id] DESC").FirstOrDefault();
				return user.Name;
			}
		}

		public int GetCurrentUserId()
		{
			lock (collisionLock)
			{
				var user = database.Query<Users> ("SELECT * FROM [Users] ORDER BY [Id] DESC").FirstOrDefault();
				return user.Id;
			}
		}

		/// <summary>
		/// Returns a list holding the row whose Id equals MAX(Id), or no element when the table is
		/// empty.
		/// </summary>
		public System.Collections.Generic.List<Users> GetLastUser()
		{
			var sql = @"Select * From [Users] WHERE [Id] = (SELECT MAX([Id]) FROM [Users])";
			return database.Query<Users> (sql);
		}

		public Users GetUser(int id)
		{
			lock (collisionLock)
			{
				return database.Table<Users>().FirstOrDefault(x => x.Id == id);
			}
		}

		/// <summary>
		/// Id 0 is taken to mean not yet stored: such a user is inserted, any other is updated by
		/// primary key. The returned value is whatever Id the instance holds after the call.
		/// </summary>
		public int SaveUser(Users userInstance)
		{
			lock (collisionLock)
			{
				if (userInstance.Id != 0)
				{
					database.Update(userInstance);
					return userInstance.Id;
				}
				else
				{
					database.Insert(userInstance);
					return userInstance.Id;
				}
			}
		}

		/// <summary>
		/// Deletes by primary key only for a non-zero Id, yet always removes the instance from the
		/// User collection; the returned 0 means no table row was deleted.
		/// </summary>
		public int DeleteUser(Users userInstance)
		{
			var id = userInstance.Id;
			if (id != 0)
			{
				lock (collisionLock)
				{
					database.Delete<Users>(id);
				}
			}
			User.Remove(userInstance);
			return id;
		}

		/// <summary>
		/// Dropping and recreating the table empties it. User then points at a new, empty
		/// collection, and anything still holding the old one does not see this change.
		/// </summary>
		public void DeleteAllUsers()
		{
			lock (collisionLock)
			{
				database.DropTable<Users>();
				database.CreateTable<Users>();
			}
			User = null;
			User = new ObservableCollection<Users>(database.Table<Users>());
		}

		public AndonButtons GetButton(int id)
		{
			lock (collisionLock)
			{
				return database.Table<AndonButtons>().FirstOrDefault(x => x.Id == id);
			}
		}

		/// <summary>
		/// Selects only the ButtonColor column, so other fields of the mapped object keep their
		/// defaults; returns 0 when no row has that Id. The ? placeholder binds id as a parameter.
		/// </summary>
		public int GetButtonColor(int id)
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonColor FROM [AndonButtons] WHERE [Id] = ?", id).FirstOrDefault();
				return button?.ButtonColor ?? 0;
			}
		}

		/// <summary>
		/// Fixed-Id variants for buttons 1 to 6, each reading ButtonColor of that row.
		/// </summary>
		public int GetButton1Color()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonColor FROM [AndonButtons] WHERE [Id] = 1").FirstOrDefault();
				return button.ButtonColor;
			}
		}

		public int GetButton2Color()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonColor FROM [AndonButtons] WHERE [Id] = 2").FirstOrDefault();
				return button.ButtonColor;
			}
		}

		public int GetButton3Color()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonColor FROM [AndonButtons] WHERE [Id] = 3").FirstOrDefault();
				return button.ButtonColor;
			}
		}

		public int GetButton4Color()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonColor FROM [AndonButtons] WHERE [Id] = 4").FirstOrDefault();
				return button.ButtonColor;
			}
		}

		public int GetButton5Color()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonColor FROM [AndonButtons] WHERE [Id] = 5").FirstOrDefault();
				return button.ButtonColor;
			}
		}			

		public int GetButton6Color()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonColor FROM [AndonButtons] WHERE [Id] = 6").FirstOrDefault();
				return button.ButtonColor;
			}
		}

		/// <summary>
		/// Reads a single text column for the given Id and returns null when the row is missing.
		/// </summary>
		public string GetButtonTextL1(int id)
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonTextL1Small FROM [AndonButtons] WHERE [Id] = ?", id).FirstOrDefault();
				return button?.ButtonTextL1Small;
			}
		}

		public string GetButtonTextL2(int id)
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonTextL2Big FROM [AndonButtons] WHERE [Id] = ?", id).FirstOrDefault();
				return button?.ButtonTextL2Big;
			}
		}

		/// <summary>
		/// Fixed-Id readers for ids 0 to 6 that load whole rows and return only the first text
		/// line.
		/// </summary>
		public string GetButton0TextL1()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT * FROM [AndonButtons] WHERE [Id] = 0").FirstOrDefault();
				return button.ButtonTextL1Small;
			}
		}

		public string GetButton1TextL1()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT * FROM [AndonButtons] WHERE [Id] = 1").FirstOrDefault();
				return button.ButtonTextL1Small;
			}
		}
		public string GetButton2TextL1()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT * FROM [AndonButtons] WHERE [Id] = 2").FirstOrDefault();
				return button.ButtonTextL1Small;
			}
		}
		public string GetButton3TextL1()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT * FROM [AndonButtons] WHERE [Id] = 3").FirstOrDefault();
				return button.ButtonTextL1Small;
			}
		}
		public string GetButton4TextL1()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT * FROM [AndonButtons] WHERE [Id] = 4").FirstOrDefault();
				return button.ButtonTextL1Small;
			}
		}
		public string GetButton5TextL1()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT * FROM [AndonButtons] WHERE [Id] = 5").FirstOrDefault();
				return button.ButtonTextL1Small;
			}
		}
		public string GetButton6TextL1()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT * FROM [AndonButtons] WHERE [Id] = 6").FirstOrDefault();
				return button.ButtonTextL1Small;
			}
		}

		/// <summary>
		/// Fixed-Id readers for ids 0 to 6 that fetch only the large second text line.
		/// </summary>
		public string GetButton0TextL2()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonTextL2Big FROM [AndonButtons] WHERE [Id] = 0").FirstOrDefault();
				return button.ButtonTextL2Big;
			}
		}

		public string GetButton1TextL2()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonTextL2Big FROM [AndonButtons] WHERE [Id] = 1").FirstOrDefault();
				return button.ButtonTextL2Big;
			}
		}
		public string GetButton2TextL2()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonTextL2Big FROM [AndonButtons] WHERE [Id] = 2").FirstOrDefault();
				return button.ButtonTextL2Big;
			}
		}
		public string GetButton3TextL2()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonTextL2Big FROM [AndonButtons] WHERE [Id] = 3").FirstOrDefault();
				return button.ButtonTextL2Big;
			}
		}
		public string GetButton4TextL2()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonTextL2Big FROM [AndonButtons] WHERE [Id] = 4").FirstOrDefault();
				return button.ButtonTextL2Big;
			}
		}
		public string GetButton5TextL2()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonTextL2Big FROM [AndonButtons] WHERE [Id] = 5").FirstOrDefault();
				return button.ButtonTextL2Big;
			}
		}
		public string GetButton6TextL2()
		{
			lock (collisionLock)
			{
				var button = database.Query<AndonButtons>("SELECT ButtonTextL2Big FROM [AndonButtons] WHERE [Id] = 6").FirstOrDefault();
				return button.ButtonTextL2Big;
			}
		}

		/// <summary>
		/// Query returns a fully built list, so the rows are read while the lock is held;
		/// AsEnumerable only changes the static type. Buttons come back in ButtonPosition order.
		/// </summary>
		public System.Collections.Generic.IEnumerable<AndonButtons> GetAllButtons()
		{
			lock (collisionLock)
			{
				return database.Query<AndonButtons>("SELECT * FROM [AndonButtons] ORDER BY [ButtonPosition]").AsEnumerable();
			}
		}

		/// <summary>
		/// Updates when the Id is non-zero and a row with that Id exists; otherwise inserts. The
		/// nested GetButton call takes the same lock again on the same thread. Returns the
		/// instance's Id after the write.
		/// </summary>
		public int SaveButton(AndonButtons buttonInstance)
		{
			lock (collisionLock)
			{
				if (buttonInstance.Id != 0)
				{
					if (GetButton(buttonInstance.Id) != null)
					{
						database.Update(buttonInstance);
						return buttonInstance.Id;
					}
					else
					{
						database.Insert(buttonInstance);
						return buttonInstance.Id;
					}
				}
				else
				{
					database.Insert(buttonInstance);
					return buttonInstance.Id;
				}
			}
		}

		/// <summary>
		/// Same pattern as DeleteUser: deletes from the table only for a non-zero Id, and always
		/// removes from the collection.
		/// </summary>
		public int DeleteButton(AndonButtons buttonInstance)
		{
			var id = buttonInstance.Id;
			if (id != 0)
			{
				lock (collisionLock)
				{
					database.Delete<AndonButtons>(id);
				}
			}
			AndonButton.Remove(buttonInstance);
			return id;
		}

		/// <summary>
		/// Returns the RecDateTime of the highest-Id event, or the current time when the table is
		/// empty, so the elapsed time EventViewModel derives from it starts near zero.
		/// </summary>
		public DateTime GetLastEventDateTime()
		{
			lock (collisionLock)
			{
				var lastEventDateTime = DateTime.Now;
				if (database.Table<AndonEvents> ().Any()) 
				{
					var lastEvent = database.Query<AndonEvents> ("SELECT * FROM [AndonEvents] ORDER BY [Id] DESC").FirstOrDefault();
					lastEventDateTime = lastEvent.RecDateTime;
				}
				return lastEventDateTime;
			}
		}

		/// <summary>
		/// Returns ButtonClicked of the highest-Id event, or 0 when there are no events.
		/// </summary>
		public int GetLastButtonClicked()
		{
			lock (collisionLock)
			{
				int lastButtonClicked = 0;
				if (database.Table<AndonEvents> ().Any()) 
				{
					var lastEvent = database.Query<AndonEvents> ("SELECT * FROM [AndonEvents] ORDER BY [Id] DESC").FirstOrDefault();
					lastButtonClicked = lastEvent.ButtonClicked;
				}
				return lastButtonClicked;
			}
		}

		/// <summary>
		/// Inserts for Id 0 and otherwise updates by primary key, as SaveUser does.
		/// </summary>
		public int SaveEvent(AndonEvents eventInstance)
		{
			lock (collisionLock)
			{
				if (eventInstance.Id != 0)
				{
					database.Update(eventInstance);
					return eventInstance.Id;
				}
				else
				{
					database.Insert(eventInstance);
					return eventInstance.Id;
				}
			}
		}

	}
}
