/*
 * Holds one exception record: its source ids, text, category and start time. end_time and
 * time_diff keep their defaults until ExceptionRecorcd closes the record, and a null time_diff
 * means the record is still open.
 */
using System;

public class ExceptionRecordItem
{
    public int index;
    public long nameID;
    public ExceptionID id;
    public int exceptionId;
    public string title;
    public string contenttext;
    public ExceptionType type;
    public DateTime start_time;
    public DateTime end_time;
    public string time_diff;

    public ExceptionRecordItem(long _nameid,ExceptionID _id,int _exceptionId, string _title, string _contenttext, ExceptionType _type, DateTime _start_time)
    {
        nameID = _nameid;
        id = _id;
        exceptionId = _exceptionId;
        title = _title;
        contenttext = _contenttext;
        type = _type;
        start_time = _start_time;
    }
}
