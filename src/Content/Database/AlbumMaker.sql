-- The lab database of AlbumMaker (SQLite through the SQLite3 ODBC driver). DBDatabase.Open runs
-- this file when the database has no CommonConfig table yet. Statements end with ';' (none holds
-- one inside); lines starting with '--' are comments.
-- Columns are named after the properties of the TelbeLia.Objects classes they hold. Text and dates
-- are TEXT, whole numbers, flags and enums INTEGER, sizes and prices REAL; sizes are in cm.

-- The lab's common configuration (CommonConfigData): one row. Empty columns keep the defaults.
CREATE TABLE CommonConfig (
	ID INTEGER PRIMARY KEY,
	CommonFolder TEXT, CommonConfigFolder TEXT, CommonDataFolder TEXT, AlbumBaseFolder TEXT,
	AlbumFolder TEXT, TemplateSetFolder TEXT, BackgroundFolder TEXT, ClipartFolder TEXT,
	FrameFolder TEXT, MaskFolder TEXT, EffectFolder TEXT, PackageFolder TEXT, SpecialFolder TEXT,
	CompositeBaseFolder TEXT, ResourceFolder TEXT, TempFolder TEXT, LangFolder TEXT,
	SkinsFolder TEXT, ConfigsFolder TEXT, VersionsFolder TEXT,
	Lang TEXT, Currency TEXT, Unit INTEGER, LowDPI INTEGER, MediumDPI INTEGER, SentPicDPI INTEGER,
	SentPicJpgCompression INTEGER, ZipPassword TEXT,
	FtpAddress TEXT, FtpPort INTEGER, FtpUser TEXT, FtpPwd TEXT, FtpUseRelativePath INTEGER,
	FtpPayDir TEXT, FtpPayResultDir TEXT, SmtpServer TEXT, SmtpPort INTEGER
);
INSERT INTO CommonConfig (ID) VALUES (1);

-- The photo lab (ContactType 0, one row), the lab's customers (1) and the end customers of the
-- orders (2).
CREATE TABLE Contacts (
	ID INTEGER PRIMARY KEY,
	ContactType INTEGER NOT NULL,
	Number TEXT, Company TEXT, FirstName TEXT, LastName TEXT, Street TEXT, StreetNumber TEXT,
	City TEXT, State TEXT, Country TEXT, ZipCode TEXT, Phone TEXT, Cellular TEXT, Email TEXT,
	Web TEXT, Titel TEXT, MiddleName TEXT, Fax TEXT, BirthDate TEXT
);
INSERT INTO Contacts (ContactType) VALUES (0);

-- Orders (OrderData); Number is the name of the album folder.
CREATE TABLE Orders (
	ID INTEGER PRIMARY KEY,
	Number TEXT NOT NULL UNIQUE COLLATE NOCASE,
	Description TEXT, Comment TEXT, CreatedTime TEXT, CustomerId INTEGER, CustomerNumber TEXT,
	EndCustomerId INTEGER, Copies INTEGER, CDOutput INTEGER, RequestColorCorrect INTEGER,
	Status INTEGER, TotalPrice REAL
);

-- The album part of an order (AlbumOrderData without its pages, recipients and prices).
CREATE TABLE AlbumOrders (
	OrderID INTEGER PRIMARY KEY,
	PhysicalAlbumName TEXT, TemplateSetName TEXT, PhotoLabName TEXT, FileVersion INTEGER,
	SampleAlbum INTEGER, LockAlbumPages INTEGER, MiddlePageCount INTEGER, BGImage TEXT,
	BGOpacity INTEGER, BGColorText TEXT, BGOpacityColorText TEXT, CoverName TEXT, CoverColor TEXT,
	CoverMaterial TEXT, CoverTexture TEXT, Finishing TEXT, PaperSurface TEXT, Shipment INTEGER,
	Pickup INTEGER, PaymentType INTEGER, WasPaid INTEGER, PaymentStatus TEXT,
	PayConfirmNumber TEXT, PayedAmmount REAL, PaymentTime TEXT, UploadStatus INTEGER,
	UploadToFtp INTEGER, UploadZipLocalFilePath TEXT
);

-- The picture files of the orders; Corrections holds a file's colour corrections.
CREATE TABLE Files (
	ID INTEGER PRIMARY KEY,
	OrderID INTEGER NOT NULL,
	Folder TEXT COLLATE NOCASE, Name TEXT COLLATE NOCASE, Corrections TEXT
);

-- The print jobs of the orders (JobData); JobType is a DBJob.OldJobTypes flag.
CREATE TABLE Jobs (
	ID INTEGER PRIMARY KEY,
	OrderID INTEGER NOT NULL, JobType INTEGER NOT NULL,
	ParentId INTEGER, OutputSetId INTEGER, PaperSurface TEXT, MachineId INTEGER, Copies INTEGER
);

-- The files each job prints.
CREATE TABLE JobFiles (
	JobID INTEGER NOT NULL, FileID INTEGER NOT NULL,
	PRIMARY KEY (JobID, FileID)
);

-- The paper sizes the lab prints on (OutputSetData); Width is the longer side.
CREATE TABLE OutputSets (
	ID INTEGER PRIMARY KEY,
	Width REAL, Height REAL, CmDisplay TEXT, InchDisplay TEXT, Ordering INTEGER
);

-- The lab's printers; Resolution in dots per inch.
CREATE TABLE Machines (
	ID INTEGER PRIMARY KEY,
	Name TEXT, Resolution INTEGER
);

-- Which machine prints an output set on which paper surface, on a paper of which width; IsDefault
-- marks the machine taken first.
CREATE TABLE MachinePapers (
	MachineID INTEGER NOT NULL, OutputSetID INTEGER NOT NULL, PaperSurface TEXT NOT NULL,
	Width REAL, IsDefault INTEGER,
	PRIMARY KEY (MachineID, OutputSetID, PaperSurface)
);

-- Single templates made by the template maker (TemplateSingleData): frames and prototypes.
CREATE TABLE Templates (
	ID INTEGER PRIMARY KEY,
	Name TEXT, TemplateType INTEGER, SampleImage TEXT
);

-- Orders locked by one program (DBObjectLock.AppTypes) of one session (Holder).
CREATE TABLE OrderLocks (
	OrderID INTEGER PRIMARY KEY,
	AppType INTEGER, Holder TEXT, LockTime TEXT
);
