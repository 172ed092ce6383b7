/*
 * Runs the database layer against a real SQLite file reached through ODBC, with each test in its
 * own temporary folder. OpenNew and Reopen build a DBDatabase on a connection string that names
 * the file, and Open must succeed before any helper is used. Each DB* helper class is built on the
 * open connection's Handle. The Sql helper writes rows that the test sets up by hand. The tests
 * write through one helper and read back through another, or through a second connection to the
 * same file, to show what is stored and what a removal takes with it.
 */
using System;
using System.Collections;
using System.Data.Odbc;
using System.IO;
using TelbeLia.Database;
using TelbeLia.Objects;
using Xunit;

namespace AlbumMaker.Tests
{
	public class DatabaseTests
	{
		/// <summary>
		/// A new SQLite database file in a fresh folder, opened (its tables created).
		/// </summary>
		private static DBDatabase OpenNew(out string file)
		{
			// A random folder name for each call keeps tests from sharing a database file.
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			file = Path.Combine(folder, "lab.db");
			// The connection string names the SQLite3 ODBC driver, so that driver must be
			// installed for these tests to run.
			DBDatabase database = new DBDatabase { ConnectionString = "Driver=SQLite3;Database=" + file };
			Assert.True(database.Open());
			return database;
		}

		/// <summary>
		/// Reopen opens a second connection to an existing file. It shows that the data persisted,
		/// and in the lock test it acts as a second session.
		/// </summary>
		private static DBDatabase Reopen(string file)
		{
			DBDatabase database = new DBDatabase { ConnectionString = "Driver=SQLite3;Database=" + file };
			Assert.True(database.Open());
			return database;
		}

		/// <summary>
		/// Sql runs a statement that returns no result on the given database's connection, and
		/// disposes the command afterwards.
		/// </summary>
		private static void Sql(DBDatabase database, string sql)
		{
			using (OdbcCommand command = new OdbcCommand(sql, database.Handle))
			{
				command.ExecuteNonQuery();
			}
		}

		[Fact]
		public void NewDatabaseGetsItsTablesAndKeepsTheConfigurationAndThePhotoLab()
		{
			string file;
			DBDatabase database = OpenNew(out file);
			CommonConfigData config = new CommonConfigData();
			// A new database has the one configuration row, empty: the defaults stay.
			Assert.True(new DBCommonConfig(database.Handle).ReadConfig(config));
			Assert.Equal("Albums", config.AlbumBaseFolder);
			config.AlbumBaseFolder = "/lab/Albums";
			config.Currency = "EUR";
			config.Unit = UnitTypes.Inches;
			config.SentPicDPI = 250;
			config.FtpUseRelativePath = true;
			Assert.True(new DBCommonConfig(database.Handle).SaveConfig(config));
			PhotoLabData lab = new PhotoLabData { Company = "Lab Ltd", City = "Zürich", Email = "lab@example.com", Web = "lab.example.com" };
			Assert.True(new DBContact(database.Handle).UpdatePhotoLab(lab));

			// Opened again, the file keeps its tables and rows.
			DBDatabase again = Reopen(file);
			CommonConfigData read = new CommonConfigData();
			Assert.True(new DBCommonConfig(again.Handle).ReadConfig(read));
			// SentPicDPI reads back as a long, 250L. FrameFolder was never set and keeps its
			// default, Frames.
			Assert.Equal(new object[] { "/lab/Albums", "EUR", UnitTypes.Inches, 250L, true, "Frames" },
				new object[] { read.AlbumBaseFolder, read.Currency, read.Unit, read.SentPicDPI, read.FtpUseRelativePath, read.FrameFolder });
			PhotoLabData readLab = new PhotoLabData();
			Assert.True(new DBContact(again.Handle).ReadPhotoLab(readLab));
			Assert.Equal(new[] { "Lab Ltd", "Zürich", "lab@example.com", "lab.example.com" }, new[] { readLab.Company, readLab.City, readLab.Email, readLab.Web });

			// No customers yet, and no database behind a driver that is not there.
			ArrayList customers = new ArrayList();
			Assert.True(new DBContact(again.Handle).ReadCustomers(customers));
			Assert.Empty(customers);
			// ReadDynamicCustomer gives null for a customer ID that is not stored.
			Assert.Null(new DBContact(again.Handle).ReadDynamicCustomer(1));
			// Open reports a missing driver by returning false rather than by throwing.
			Assert.False(new DBDatabase { ConnectionString = "Driver=NoSuchDriver;Database=" + file }.Open());
		}

		[Fact]
		public void OrderWithAlbumJobsAndFilesIsWrittenReadBackAndRemovedWhole()
		{
			string file;
			DBDatabase database = OpenNew(out file);
			DBOrder dbOrder = new DBOrder(database.Handle);
			// In an empty table the proposed order number is 1; once order 1 is stored the next
			// proposal is 2.
			Assert.Equal("1", dbOrder.GetNewOrderNumber());
			DateTime created = new DateTime(2024, 5, 6, 7, 8, 9);
			OrderData order = new OrderData { Number = "1", Description = "Holiday", CreatedTime = created, Copies = 3, Status = OrderStatusTypes.OnSite, RequestColorCorrect = ColorCorrectTypes.Always, TotalPrice = 42.5 };
			Assert.True(dbOrder.NewOrder(order));
			// A second order with an existing number is refused.
			Assert.False(dbOrder.NewOrder(new OrderData { Number = "1" }));
			// NewOrder fills order.ID, and ReadOrderID finds that ID again from the number.
			Assert.Equal(order.ID, dbOrder.ReadOrderID("1"));
			Assert.Equal("2", dbOrder.GetNewOrderNumber());
			order.CustomerId = 9;
			Assert.True(dbOrder.UpdateOrder(order));
			// ReadOrder fills the rest of the object from the ID alone.
			OrderData readOrder = new OrderData { ID = order.ID };
			Assert.True(dbOrder.ReadOrder(readOrder));
			// Copies and CustomerId read back as long values, and CreatedTime keeps its seconds.
			Assert.Equal(new object[] { "1", "Holiday", created, 3L, OrderStatusTypes.OnSite, ColorCorrectTypes.Always, 42.5, 9L },
				new object[] { readOrder.Number, readOrder.Description, readOrder.CreatedTime, readOrder.Copies, readOrder.Status, readOrder.RequestColorCorrect, readOrder.TotalPrice, readOrder.CustomerId });

			// The album part is added the first time and written over after.
			DBAlbumOrder dbAlbumOrder = new DBAlbumOrder(database.Handle);
			AlbumOrderData album = new AlbumOrderData { PhysicalAlbumName = "Book", SampleAlbum = true, MiddlePageCount = 20, PaperSurface = "Glossy" };
			Assert.True(dbAlbumOrder.UpdateAlbumOrder(order.ID, album));
			album.MiddlePageCount = 22;
			Assert.True(dbAlbumOrder.UpdateAlbumOrder(order.ID, album));
			AlbumOrderData readAlbum = new AlbumOrderData();
			// Reading back gives 22, so the second call replaced the stored values rather than
			// failing or adding a second row.
			Assert.True(dbAlbumOrder.ReadAlbumOrder(order.ID, readAlbum));
			Assert.Equal(new object[] { "Book", true, 22, "Glossy" }, new object[] { readAlbum.PhysicalAlbumName, readAlbum.SampleAlbum, readAlbum.MiddlePageCount, readAlbum.PaperSurface });

			// An output set is found by its sides either way round; the lab's machine prints it.
			DBOutputSet dbOutputSet = new DBOutputSet(database.Handle);
			OutputSetData outputSet = new OutputSetData { Width = 30, Height = 20, CmDisplay = "20x30" };
			Assert.True(dbOutputSet.NewOutputSet(outputSet));
			OutputSetData found = new OutputSetData();
			// A lookup of 20.3 x 29.8 with a tolerance of 0.5 matches the stored 30 x 20 with the
			// sides swapped. A lookup of 20 x 31 misses because 31 is 1 away from 30.
			Assert.True(dbOutputSet.ReadOutputSet(20.3, 29.8, 0.5, found));
			Assert.Equal(outputSet.ID, found.ID);
			Assert.False(dbOutputSet.ReadOutputSet(20, 31, 0.5, new OutputSetData()));
			Assert.Equal(1, dbOutputSet.ReadOutputSetCount());
			// Machine 4, at resolution 254, is made the default for this output set on glossy
			// paper of width 20.
			Sql(database, "INSERT INTO Machines (ID, Name, Resolution) VALUES (4, 'Minilab', 254)");
			Sql(database, "INSERT INTO MachinePapers (MachineID, OutputSetID, PaperSurface, Width, IsDefault) VALUES (4, " + outputSet.ID + ", 'Glossy', 20, 1)");
			Assert.Equal(4, new DBMachine(database.Handle).ReadDefaultMachineId(outputSet.ID, "Glossy"));
			ArrayList papers = new ArrayList();
			Assert.True(dbOutputSet.ReadOutputSetPapers(outputSet.ID, papers));
			Assert.Equal(new object[] { "Glossy" }, papers.ToArray());

			// A job with its files; its paper width comes in pixels at the machine's resolution.
			DBJob dbJob = new DBJob(database.Handle);
			DBFile dbFile = new DBFile(database.Handle);
			JobData job = new JobData { ParentId = 7, OutputSetId = outputSet.ID, PaperSurface = "Glossy", MachineId = 4, Copies = 20 };
			Assert.True(dbJob.NewJob(order.ID, job, DBJob.OldJobTypes.Album));
			long a = dbFile.NewFile(order.ID, @"C:\Albums\1\Pictures", "a.jpg"), b = dbFile.NewFile(order.ID, @"C:\Albums\1\Pictures", "b.jpg");
			Assert.True(dbJob.AddJobFile(job.ID, a) && dbJob.AddJobFile(job.ID, b));
			job.Copies = 22;
			Assert.True(dbJob.UpdateJob(job));
			ArrayList jobs = new ArrayList();
			// With -1 as the job type, the job stored as Album is still returned.
			Assert.True(dbJob.ReadOrderJobs(order.ID, jobs, UnitTypes.Pixel, unchecked((DBJob.OldJobTypes)(-1))));
			JobData readJob = (JobData)Assert.Single(jobs);
			// MachineWidth in pixels is the 20 cm paper width at 254 dpi: 20 / 2.54 x 254 = 2000.
			// It is rounded because the division in floating point is not exact.
			Assert.Equal(new object[] { job.ID, 7L, outputSet.ID, "Glossy", 4L, 22, 2000.0 },
				new object[] { readJob.ID, readJob.ParentId, readJob.OutputSetId, readJob.PaperSurface, readJob.MachineId, readJob.Copies, Math.Round(readJob.MachineWidth, 6) });
			Assert.True(dbJob.ReadJob(readJob, UnitTypes.Centimeters));
			Assert.Equal(20.0, readJob.MachineWidth);

			// Files are found by folder and name in any case; corrections go from file to file.
			Assert.Equal(b, dbFile.ReadFileID(@"c:\albums\1\pictures", "B.JPG"));
			NameIDList files = new NameIDList();
			Assert.True(dbOrder.ReadOrderFiles(order.ID, files));
			// ReadOrderFiles lists the order's files with their IDs, a before b as they were
			// added.
			Assert.Equal(new object[] { a, "a.jpg", b, "b.jpg" }, new object[] { files.ID(0), files.Name(0), files.ID(1), files.Name(1) });
			Sql(database, "UPDATE Files SET Corrections = 'C+10 Y-5' WHERE ID = " + a);
			FileData fileData = new FileData { ID = a };
			Assert.True(dbFile.ReadFileCorrections(fileData));
			// Only the ID is changed, so NewFileCorrections stores a's corrections, just read, on
			// b.
			fileData.ID = b;
			Assert.True(dbFile.NewFileCorrections(fileData));
			Assert.Equal("C+10 Y-5", new OdbcCommand("SELECT Corrections FROM Files WHERE ID = " + b, database.Handle).ExecuteScalar());

			// Removing a file from the job and the order, then the whole order.
			Assert.True(dbJob.RemoveJobFile(job.ID, a));
			// Removing a file that is no longer in the job returns false.
			Assert.False(dbJob.RemoveJobFile(job.ID, a));
			Assert.True(dbOrder.RemoveOrderFile(order.ID, a));
			// Removing the file from the order also deletes its Files row, so looking up its ID
			// gives 0.
			Assert.Equal(0, dbFile.ReadFileID(@"C:\Albums\1\Pictures", "a.jpg"));
			// RemoveOrder also removes the album part, the jobs and the remaining files, as the
			// checks below show.
			Assert.True(dbOrder.RemoveOrder(order.ID));
			Assert.Equal(0, dbOrder.ReadOrderID("1"));
			Assert.False(dbAlbumOrder.ReadAlbumOrder(order.ID, new AlbumOrderData()));
			jobs.Clear();
			Assert.True(dbJob.ReadOrderJobs(order.ID, jobs, UnitTypes.Pixel, DBJob.OldJobTypes.Album));
			Assert.Empty(jobs);
			Assert.Equal(0, dbFile.ReadFileID(@"C:\Albums\1\Pictures", "b.jpg"));
		}

		[Fact]
		public void OrderLockIsRefusedToASecondSessionUntilReleased()
		{
			string file;
			DBDatabase first = OpenNew(out file);
			// Two connections to one file act as two sessions.
			DBDatabase second = Reopen(file);
			long orderId = 5;
			Assert.True(new DBObjectLock(first.Handle).LockOrder(orderId, DBObjectLock.AppTypes.AlbumMaker));
			// Every DBObjectLock of the holding session has it; another session is refused.
			Assert.True(new DBObjectLock(first.Handle).LockOrder(orderId, DBObjectLock.AppTypes.AlbumMaker));
			Assert.False(new DBObjectLock(second.Handle).LockOrder(orderId, DBObjectLock.AppTypes.AlbumMaker));
			// The second session cannot release a lock that it does not hold.
			Assert.False(new DBObjectLock(second.Handle).ReleaseOrder(orderId, DBObjectLock.AppTypes.AlbumMaker));
			Assert.True(new DBObjectLock(first.Handle).ReleaseOrder(orderId, DBObjectLock.AppTypes.AlbumMaker));
			// Once the first session releases the lock, the second session gets it.
			Assert.True(new DBObjectLock(second.Handle).LockOrder(orderId, DBObjectLock.AppTypes.AlbumMaker));
		}
	}
}
