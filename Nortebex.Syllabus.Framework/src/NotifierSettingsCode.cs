/*
 * appSettings key names read by EmailDistributor for the sender and host, and by
 * FileRepositoryTemplates for the template folder.
 */
using System;

namespace Nortebex.Syllabus.Framework
{
    public static class NotifierSettingsCode
    {
        public static String EMAIL_DISTRIBUTOR_HOST = "Syllabus.Notifier.EmailDistributor.EmailHostSender";
        public static String EMAIL_DISTRIBUTOR_SENDER = "Syllabus.Notifier.EmailDistributor.EmailSender";
        public static String PATH_TEMPLATE_NOTIFIER = "Syllabus.Notifier.PathTemplate";
    }
}
