using System.Windows;

namespace Sunshine
{
	/// <summary>
	/// 应用程序入口
	/// </summary>
	public partial class App : Application
	{
		/// <summary>
		/// Application初始化
		/// </summary>
		public App()
		{
		}
	}
}
