// A log upload SystemRating queues in App.ufs_upload_log, named by the uuid the rating service returned.
public class UploadFileDataInfo
{
    public string Uuid;
}
