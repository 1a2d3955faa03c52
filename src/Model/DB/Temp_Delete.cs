/*
 * Defers file deletion: paths passed to DeleteFile are queued and appended to a "deletion" file in
 * GlobalSettings.currFolder, and Clear later deletes them. The class is a singleton created with
 * double-checked locking. The same syncRoot lock guards creation, the queue and access to the list
 * file.
 */
using SyriZa.Model.Helpers;
using SyriZa.Settings.Global;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace SyriZa.Model.DB
{
    public sealed class Temp_Delete
    {
        private Temp_Delete()
        {
            files = new Queue<string>();
        }

        /// <summary>
        /// volatile so the unlocked first check in Instance sees a fully constructed object.
        /// </summary>
        private static volatile Temp_Delete instance;
        private static object syncRoot = new Object();
        public static Temp_Delete Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new Temp_Delete();
                    }
                }

                return instance;
            }
        }

        bool InProc;
        Queue<string> files;
        /// <summary>
        /// Nothing is deleted here. Each call queues the path and starts a new thread to write the
        /// queue to the file.
        /// </summary>
        public void DeleteFile(string path)
        {            
            lock (syncRoot)
                files.Enqueue(path);
            new Thread(() => { Save(); }).Start();
        }
        string filename { get { return FileDirectoryFunctions.PathCombine(GlobalSettings.currFolder, "deletion"); } }
        void Save()
        {
            // While another flush is marked in progress this returns at once. Queued paths stay in
            // the queue for a later flush.
            if (InProc)
                return;
            InProc = true;
            try
            {
                lock (syncRoot)
                {
                    // Append mode keeps earlier entries until Clear empties the file. Blank paths
                    // are not written.
                    using (FileStream fileStream = new System.IO.FileStream(filename, System.IO.FileMode.Append, FileAccess.Write))
                    {
                        using (StreamWriter sw = new StreamWriter(fileStream))
                        {
                            while (files.Count > 0)
                            {
                                string path = files.Dequeue();
                                if (!string.IsNullOrWhiteSpace(path))
                                    sw.WriteLine(path);                                
                            }
                        }
                    }  
                }
            }
            catch (Exception ex) { ExceptionFunctions.Catch(ex, "Temp_Delete.Save"); }
            InProc = false;
        }
        /// <summary>
        /// The list is read and the file truncated under one lock, so Save can't append between the
        /// two steps. The files are deleted outside the lock. If reading fails, the file is not
        /// truncated and nothing is deleted.
        /// </summary>
        public void Clear()
        {
            if (FileDirectoryFunctions.FileExists(filename))
            {
                List<string> pathsForDelete = new List<string>();
                lock (syncRoot)
                {
                    try
                    {
                        string[] content = FileDirectoryFunctions.ReadAllLines(filename); 
                        if (content != null)
                            pathsForDelete.AddRange(content);

                        using (FileStream fileStream = new System.IO.FileStream(filename, System.IO.FileMode.Create, FileAccess.ReadWrite))
                        {
                        }
                    }catch(Exception ex) { ExceptionFunctions.Catch(ex, "Temp_Delete.Clear"); }
                }

                foreach (var path in pathsForDelete)
                {
                    FileDirectoryFunctions.FileDelete(path);
                }
            }
        }
    }
}
