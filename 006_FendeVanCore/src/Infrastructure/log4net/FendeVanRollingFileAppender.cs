using System;
using System.IO;
using System.Security;
using System.Security.Permissions;

namespace FendeVan.Core.Infrastructure.log4net
{
	/// <summary>
	/// Log4net appender whose File setter places relative log paths under the current user's
	/// application data folder instead of the working directory.
	/// </summary>
	public class FendeVanRollingFileAppender : global::log4net.Appender.RollingFileAppender
	{
        /// <summary>
        /// Gets or sets the output file path.
        /// </summary>
        /// <value>The output file path.</value>
        /// <remarks>
        /// <para>
        /// A relative path is combined with the current user's application data folder.
        /// A rooted path is used as it is.
        /// </para>
        /// </remarks>
        public override string File
        {
            get
            {
                return base.File;
            }
            set
            {
                if (Path.IsPathRooted(value))
                {
                    base.File = value;
                }
                else
                {
                    // Resolved per user at set time, so each Windows account writes to its own
                    // folder, e.g. "logs\app.log" becomes "<AppData>\logs\app.log".
                    var dataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    base.File = Path.Combine(dataPath, value);
                }

            }
        }
	}
}
