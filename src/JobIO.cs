/*
 * Loads and saves the job list as XML in a jobs.ini file beside the executable. Each job element's
 * child elements map onto JobWizard string properties. ReadJobs and SaveJobs share only the file
 * path and the element names, which together define the file format. SaveJobs rewrites the whole
 * file each time, so callers pass the full job list, not just the jobs that changed.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace MPEG4Watcher
{
    public class JobIO
    {
        /// <summary>
        /// Despite the .ini extension, the file holds XML. The path is fixed to the application
        /// folder, so every load and save uses the same file.
        /// </summary>
        private static readonly string jobsPath = Application.StartupPath + "\\" + "jobs.ini";

        /// <summary>
        /// Reads the XML jobs-file containing all the jobs
        /// </summary>
        /// <returns>Array of JobWizard(s)</returns>
        public static JobWizard[] ReadJobs()
        {
            // An ArrayList collects the jobs because their count is unknown until the document is
            // walked; it is copied to a typed array at the end.
            var jobs = new ArrayList();
            if (File.Exists(jobsPath))
            {
                var jobXml = new XmlDocument();
                // Load throws on a malformed or unreadable file, and nothing here catches it, so
                // the exception reaches the caller.
                jobXml.Load(jobsPath);
                // GetElementsByTagName matches job elements at any depth, not only direct children
                // of the root.
                var jobList = jobXml.GetElementsByTagName("job");
                foreach (XmlNode job in jobList)
                {
                    var jobwiz = new JobWizard();
                    foreach (XmlNode jobNode in job.ChildNodes)
                    {
                        // Names are lowercased before matching, so JobName and jobname both load.
                        // Unknown elements are ignored, and absent ones leave the JobWizard
                        // default in place.
                        switch (jobNode.Name.ToLower())
                        {
                            case "checked":
                                jobwiz.JobChecked = jobNode.InnerText;
                                break;
                            case "jobname":
                                jobwiz.JobName = jobNode.InnerText;
                                break;
                            case "jobdate":
                                jobwiz.JobDate = jobNode.InnerText;
                                break;
                            case "inputfolder":
                                jobwiz.FolderMonitor = jobNode.InnerText;
                                break;
                            case "outputfolder":
                                jobwiz.FolderUnpack = jobNode.InnerText;
                                break;
                            case "runprogram":
                                jobwiz.RunProgram = jobNode.InnerText;
                                break;
                            case "programtorun":
                                jobwiz.ProgramToRun = jobNode.InnerText;
                                break;
                            case "commands":
                                jobwiz.Commands = jobNode.InnerText;
                                break;
                        }
                    }
                    // A job element is added even if none of its children matched, which gives a
                    // JobWizard with default values.
                    jobs.Add(jobwiz);
                }
            }

            // A missing file and a file with no job elements both return null, not an empty array,
            // so callers must check for null.
            if (jobs.Count > 0)
            {
                var jobwizards = new JobWizard[jobs.Count];
                jobs.CopyTo(jobwizards);
                return jobwizards;
            }

            return null;
        }

        /// <summary>
        /// Save the jobs to the jobs.ini-file
        /// </summary>
        /// <param name="jobwizards">Array of JobWizard that contain job data</param>
        public static void SaveJobs(JobWizard[] jobwizards)
        {
            // The path constructor creates or overwrites jobs.ini, and a null encoding writes
            // UTF-8 without an encoding attribute in the declaration.
            var writer = new XmlTextWriter(jobsPath, null);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement("jobs");
            // A null jobwizards, which ReadJobs returns when there are no jobs, writes no job. Element
            // names written here must match the cases in ReadJobs, or those fields are lost on the
            // next load.
            foreach (JobWizard jobwizard in jobwizards ?? new JobWizard[0])
            {
                writer.WriteStartElement("job");
                writer.WriteStartElement("checked");
                writer.WriteString(jobwizard.JobChecked);
                writer.WriteEndElement();
                writer.WriteStartElement("jobname");
                writer.WriteString(jobwizard.JobName);
                writer.WriteEndElement();
                writer.WriteStartElement("jobdate");
                writer.WriteString(jobwizard.JobDate);
                writer.WriteEndElement();
                writer.WriteStartElement("inputfolder");
                writer.WriteString(jobwizard.FolderMonitor);
                writer.WriteEndElement();
                writer.WriteStartElement("outputfolder");
                writer.WriteString(jobwizard.FolderUnpack);
                writer.WriteEndElement();
                writer.WriteStartElement("runprogram");
                writer.WriteString(jobwizard.RunProgram);
                writer.WriteEndElement();
                writer.WriteStartElement("programtorun");
                writer.WriteString(jobwizard.ProgramToRun);
                writer.WriteEndElement();
                writer.WriteStartElement("commands");
                writer.WriteString(jobwizard.Commands);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            // Close flushes the buffered output and releases the file; until it runs, the file may
            // be incomplete.
            writer.Close();
        }
    }
}
