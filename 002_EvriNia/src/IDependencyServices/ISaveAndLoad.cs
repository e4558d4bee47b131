/*
 * Contract for platform file storage. It saves bytes and loads text by file name; saves, loads and
 * deletes JSON, with separate search and account-info variants; builds a file path and checks
 * whether a file exists; reports first launch; and loads tutorial models.
 */
using System.Collections.Generic;
using EvriNia.ViewModels;

namespace EvriNia.IDependencyServices
{
	public interface ISaveAndLoad
	{
		void SaveText(string filename, byte[] imagebyte);

		string LoadText(string filename);

		bool FileExists(string filename);

		string CreatePathToFile(string filename);

		void SaveJson(string filename, string content);

        void SaveSearchJson(string filename, string content);

        string LoadJson(string filename);

		void DeleteJson(string filename);

		void SaveJsonToAccountInfo(string filename, string content);

        void SaveJsonToAccountInfoAsync(string filename, string content);

		string LoadJsonFromAccountInfo(string filename);

        bool IsFirstLaunch();

        List<TutorialModel> LoadTutorialData();
	}
}
