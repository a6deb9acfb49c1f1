using System;
using System.IO;
using ControlEtabs.Properties;

namespace ControlEtabs
{
	internal static class EtabsInstallation
	{
		// The API object for the given ETABS executable, through ETABSv1's helper.
		public static ETABSv1.cOAPI Create(string executable)
		{
			return new ETABSv1.Helper().CreateObject(executable);
		}

		// The ETABS executable that the user chose in step 1.
		public static string Resolve()
		{
			string executable = Settings.Default.exe_model;
			if (string.IsNullOrWhiteSpace(executable))
				throw new InvalidOperationException("ابتدا در مرحله ۱ نسخه و مسیر ETABS را انتخاب کنید.");
			if (!File.Exists(executable))
				throw new FileNotFoundException("فایل اجرایی ETABS انتخاب‌شده دیگر وجود ندارد: " + executable, executable);
			return executable;
		}
	}

	internal static class EtabsModelInput
	{
		public static bool IsTextModel(string path)
		{
			return string.Equals(Path.GetExtension(path), ".e2k", StringComparison.OrdinalIgnoreCase);
		}

		public static void Open(ETABSv1.cSapModel model, string path)
		{
			if (model == null || string.IsNullOrWhiteSpace(path) || model.File.OpenFile(path) != 0)
				throw new InvalidOperationException("بازکردن مدل ETABS ناموفق بود: " + Path.GetFileName(path));
		}
	}
}
