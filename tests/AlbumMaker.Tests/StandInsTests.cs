using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using MPAlbumSDK;
using OrderRoutineSDK;
using PhotoShareSDK;
using TelbeLia.Objects;
using Xunit;

namespace AlbumMaker.Tests
{
	public class StandInsTests
	{
		private static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			return folder;
		}

		private static void SavePicture(string path)
		{
			using (Bitmap bitmap = new Bitmap(40, 30))
			{
				bitmap.Save(path, ImageFormat.Jpeg);
			}
		}

		[Fact]
		public void PaymentAnswersUnpaidUntilTheTestAcceptsIt()
		{
			string order = "T" + Guid.NewGuid().ToString("N");
			MPAlbumSDK_lib.MPAlbumSDK sdk = new MPAlbumSDK_lib.MPAlbumSDK();
			OrderSDK orderSdk = new OrderSDK();
			OrderRoutine_OrderData data = new OrderRoutine_OrderData { OrderId = order, PaymentTotalPrice = 10f };
			bool onlinePay = true;
			Assert.Equal(0, sdk.send(order, "order.zip", ref onlinePay));
			Assert.Equal(0, sdk.pay(order, 10f));
			Assert.Equal(0, sdk.confirm(order));
			Assert.False(orderSdk.OrderRoutine_PayOrder(data, null));
			Assert.Equal(PaymentStatusTypes.NotPaid, data.PaymentStatus);

			MPAlbumSDK_lib.MPAlbumSDK.AcceptPayment(order);
			Assert.Equal(1, sdk.pay(order, 10f));
			Assert.Equal(1, sdk.confirm(order));
			Assert.True(orderSdk.OrderRoutine_PayOrder(data, null));
			Assert.Equal(PaymentStatusTypes.Paid, data.PaymentStatus);
			Assert.Equal(10f, data.PaymentPaidAmount);
		}

		[Fact]
		public void PaymentFileIsEncryptedAndDecryptedBackWhole()
		{
			string folder = NewFolder();
			string plain = Path.Combine(folder, "pay.txt"), encrypted = Path.Combine(folder, "pay.enc"), decrypted = Path.Combine(folder, "pay.dec");
			File.WriteAllText(plain, "Order=1234\r\nAmount=10.50\r\n");
			EncrypDecryptSDK crypt = new EncrypDecryptSDK();

			Assert.True(crypt.EncryptFile(plain, encrypted));
			Assert.DoesNotContain("Order=1234", File.ReadAllText(encrypted));
			Assert.True(crypt.DecryptFileRequired(encrypted));
			Assert.False(crypt.DecryptFileRequired(plain));
			Assert.True(crypt.DecryptFile(encrypted, decrypted));
			Assert.Equal(File.ReadAllText(plain), File.ReadAllText(decrypted));

			byte[] damaged = File.ReadAllBytes(encrypted);
			damaged[damaged.Length - 1] ^= 0xFF;
			File.WriteAllBytes(encrypted, damaged);
			Assert.False(crypt.DecryptFile(encrypted, decrypted));
			Assert.False(crypt.DecryptFile(plain, decrypted));
		}

		[Fact]
		public void PluginListsTheConfiguredFoldersPicturesThroughUserSideSDK()
		{
			string folder = NewFolder();
			Directory.CreateDirectory(Path.Combine(folder, "Trip"));
			SavePicture(Path.Combine(folder, "a.jpg"));
			SavePicture(Path.Combine(folder, "Trip", "b.jpg"));
			File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a picture");
			// UserSideSDK loads the plug-in from Application.StartupPath, which under dotnet test is
			// the test host's folder: the plug-in is put there for the test and taken away after it.
			string output = AppDomain.CurrentDomain.BaseDirectory, plugin = Path.Combine(Application.StartupPath, "PhotoShareUserSideSDK.dll");
			bool away = Path.GetFullPath(Application.StartupPath).TrimEnd('/') != Path.GetFullPath(output).TrimEnd('/');
			string shipped = File.ReadAllText(Path.Combine(output, "PhotoShareUserSideSDK.dll.config"));
			if (away)
			{
				File.Copy(Path.Combine(output, "PhotoShareUserSideSDK.dll"), plugin, true);
			}
			try
			{
				File.WriteAllText(plugin + ".config", "<configuration><appSettings><add key=\"PicturesFolder\" value=\"" + folder +
					"\" /><add key=\"UserName\" value=\"tester\" /></appSettings></configuration>");
				string stranger = "someone";
				Assert.False(new UserSideSDK().PhotoShare_Init(ref stranger));

				UserSideSDK sdk = new UserSideSDK();
				Assert.Empty(sdk.PhotoShare_GetFolders());
				string user = string.Empty;
				Assert.True(sdk.PhotoShare_Init(ref user));
				Assert.Equal("tester", user);

				PhotoShare_Image top = Assert.Single(sdk.PhotoShare_GetFiles());
				Assert.Equal("a.jpg", top.Label);
				Assert.Equal(40, top.ImageWidth);
				Assert.True(File.Exists(new Uri(top.ThumbnailUri).LocalPath));
				PhotoShare_Folder trip = Assert.Single(sdk.PhotoShare_GetFolders());
				Assert.Equal("Trip", trip.Label);
				Assert.Equal("b.jpg", Assert.Single(sdk.PhotoShare_GetFiles(trip.Id)).Label);
			}
			finally
			{
				if (away)
				{
					File.Delete(plugin);
					File.Delete(plugin + ".config");
				}
				else
				{
					File.WriteAllText(plugin + ".config", shipped);
				}
			}
		}

		[Fact]
		public void PictureFileDataAcceptsAValidPictureAndRefusesABadName()
		{
			string folder = NewFolder();
			string good = Path.Combine(folder, "photo.jpg"), bad = Path.Combine(folder, "bad?name.jpg");
			SavePicture(good);
			File.Copy(good, bad);

			Assert.Equal(PictureFileData.PictureFileState.ValidFile, PictureFileData.CheckPictureFileState(good));
			Assert.Equal(PictureFileData.PictureFileState.IncorrectName, PictureFileData.CheckPictureFileState(bad));
		}
	}
}
