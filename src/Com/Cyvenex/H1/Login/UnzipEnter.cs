/*
 * First unzip-machine state. Enter works out LocalVersion from the version file left by UnzipEnd
 * and from the app's StaticData version, then sets the slider. It deletes the extracted database
 * and its zip when the file is empty or malformed, or older than the app. CheckTransitions always
 * moves on to LOGIN_UNZIP_ASK_VERSION.
 */
using UnityEngine;
using System.IO;

namespace Com.Cyvenex.H1.Login
{
    public class UnzipEnter : FSMState

    {

        private UnzipControl l_UnzipControl;

        public UnzipEnter(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
            l_UnzipControl = (UnzipControl) fsmControl;
        }

        public override StateID CheckTransitions()
        {
            return StateID.LOGIN_UNZIP_ASK_VERSION;
        }

        public override void Enter()
        {
            GetLocalVersion();
            
            l_UnzipControl.SetPercent(0.1f);

            l_UnzipControl.SetState((int)UnzipControl.SLIDER_STATE.init_app_version);
            
            Debug.Log(l_UnzipControl.VersionFilePath);

            base.Enter();
        }

        void GetLocalVersion()
        {
            // Without a version file the app's own version is used and any existing database files
            // are left in place.
            if (!File.Exists(l_UnzipControl.VersionFilePath))
            {
                l_UnzipControl.LocalVersion = StaticData.version;
                return;
            }

            StreamReader l_read = new StreamReader(l_UnzipControl.VersionFilePath);
            string l_fileVer = l_read.ReadLine();
            l_read.Close();

            Debug.Log("sFileVersion: " + l_fileVer);

            if (l_fileVer == StaticData.version)
            {
                Debug.Log("StaticData.version: " + StaticData.version);
                //不更新新文件会导致停服无法进入游戏
                l_UnzipControl.LocalVersion = StaticData.version;
                return;
            }

            if (string.IsNullOrEmpty(l_fileVer))
            {
                l_UnzipControl.LocalVersion = StaticData.version;
                Debug.Log("Lose file, StaticData.version: " + StaticData.version);
                DeleteSqliteAboutFile();
                return;
            }

            string[] sFileStaticVersion = l_fileVer.Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);

            // A file with fewer than five dot-separated parts is handled like an empty one.
            if (sFileStaticVersion.Length < 5)
            {
                l_UnzipControl.LocalVersion = StaticData.version;
                DeleteSqliteAboutFile();
                return;
            }

            int l_fileBigVer = int.Parse(sFileStaticVersion[2]);
            int l_fileSmaVer = int.Parse(sFileStaticVersion[3]);

            int l_staticBigVer = StaticData.versionNums[2];
            int l_staticSmaVer = StaticData.versionNums[3];

            int l_serverGameVer = StaticData.versionNums[0];
            int l_serverCustomVer = StaticData.versionNums[1];

            // Parts 2 and 3 are each the larger of the app value and the file value, taken
            // separately, while parts 0, 1 and 4 come from the app. For example, file "1.0.3.5.2"
            // with app numbers 1,0,4,0,3 gives "1.0.4.5.3".
            int l_curBigVer = l_staticBigVer > l_fileBigVer ? l_staticBigVer : l_fileBigVer;

            int l_curSmaVer = l_staticSmaVer > l_fileSmaVer ? l_staticSmaVer : l_fileSmaVer;

            int l_curDBVer = StaticData.versionNums[4];

            l_UnzipControl.LocalVersion = l_serverGameVer + "." + l_serverCustomVer + "." + l_curBigVer + "." + l_curSmaVer + "." + l_curDBVer;

            Debug.Log("New Version " + l_UnzipControl.LocalVersion);

            //如果资源版本号大于文件内版本，则删除数据库，重新更新
            if (l_staticBigVer > l_fileBigVer || (l_staticBigVer == l_fileBigVer && l_staticSmaVer > l_fileSmaVer))
            {
                // Part 2 is compared first, and part 3 only on a tie. In the example above the
                // app's 4 beats the file's 3, so the files are deleted even though the file's part
                // 3 is higher.
                DeleteSqliteAboutFile();
            }

        }

        /// <summary>
        /// Removes both the extracted database and the zip, so that UnzipCheckApp later finds no
        /// database file.
        /// </summary>
        private void DeleteSqliteAboutFile()
        {
            //删除之前解压的数据库
            if (File.Exists(l_UnzipControl.DBPath))
            {
                File.Delete(l_UnzipControl.DBPath);
            }
            //删除沙盒下的数据库压缩包
            if (File.Exists(l_UnzipControl.ZipPath))
            {
                File.Delete(l_UnzipControl.ZipPath);
            }
        }
    }
}
