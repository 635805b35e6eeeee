/*
 * Static store for the client's mail list, split into an unread group and a read group. arrSortAll
 * fills it from a fresh server list. The update methods change flags or remove entries in allMail
 * and then call deleteOrReadSort, which rebuilds noRead and haveRead and rewrites allMail as
 * unread mails followed by read ones. arrSortAll must run first, because it is what creates the
 * three lists.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

/**
 * 邮件的数据处理中心
 */
public class MailDataCenter
{
    private static MailDataCenter instance;
    /// <summary>
    /// Combined view, with noRead entries first and haveRead entries after them.
    /// </summary>
    public static List<ProtoMailInfo> allMail;   //所有邮件按照时间排序的
    public static List<ProtoMailInfo> noRead; //按未读已读排序的
    public static List<ProtoMailInfo> haveRead; //按未读已读排序的
    private static bool isInit = false;
    public static string currentTabName;//当前的页签名称
    public const int PRIVATEMAIL = 301;
    public const int SYSTEMMAIL = 302;

    //邮件初始化
    public static void arrSortAll(List<ProtoMailInfo> mailList)
    {
        // Sorts the caller's list in place with defaultSort and splits it on has_read == 1. Only
        // the read group is then re-sorted, with defaultSortHaveRead. For example, the sorted
        // input [A read, B unread, C read] gives allMail starting with B, followed by A and C in
        // defaultSortHaveRead order.
        if (!isInit)
        {
            allMail = new List<ProtoMailInfo>();
            noRead = new List<ProtoMailInfo>();
            haveRead = new List<ProtoMailInfo>();
            isInit = true;
        }

        haveRead.Clear();
        noRead.Clear();
        allMail.Clear();
        int length = mailList.Count;

        defaultSort defSort = new defaultSort();
        mailList.Sort(defSort);
        for (var i = 0; i < length; i++)
        {
        	if (mailList[i].has_read == 1)
            {
                haveRead.Add(mailList[i]);
            }
            else 
            {
                noRead.Add(mailList[i]);
            }

        }
        allMail.AddRange(noRead);

        defaultSortHaveRead defSortOne = new defaultSortHaveRead();
        haveRead.Sort(defSortOne);
        allMail.AddRange(haveRead);
    }

	//判断是否存在已提取的附件邮件
    public static bool isReadHaveFJ(int type) 
    {
        // Type 1 searches only the read mails; any other value searches every mail. The result is
        // true at the first mail whose has_attach is 1.
        if (type == 1)
        {
            int length = haveRead.Count;
            for (var i = 0; i < length; i++)
            {
                if (haveRead[i].has_attach == 1)
                {
                    return true;
                }
            }

            return false;
        }
        else 
        {
            int length = allMail.Count;
            for (var i = 0; i < length; i++)
            {
                if (allMail[i].has_attach == 1)
                {
                    return true;
                }
            }

            return false;
        }
    }

    //某一封邮件是否存在附件
    public static bool isOneHaveFJ(long mailID) 
    {
        // An ID that is not in allMail yields false, the same result as a mail without an
        // attachment.
        int length = allMail.Count;

        for (var i = 0; i < length; i++)
        {
            if (allMail[i].mail_id == mailID) 
            {
                return allMail[i].has_attach == 1;
            }
        }

        return false;
    }

    //已点已读后， 接受服务端的返回信息  
    public static void readOneMail(long mailID)
    {

        // Only the first matching mail is marked, and regrouping then moves it into the read part.
        int length = allMail.Count;
        for (var i = 0; i < length; i++)
        {
            if (allMail[i].mail_id == mailID)
            {
                allMail[i].has_read = 1;
                break;
            }
        }

        deleteOrReadSort();
    }

    //已点提取，且附件提取成功后，接受服务端的返回信息
    public static void extractOneMail(long mailID)
    {
        // Extracting an attachment also counts as reading the mail.
        int length = allMail.Count;
        for (var i = 0; i < length; i++)
        {
            if (allMail[i].mail_id == mailID)
            {
                allMail[i].has_attach = 0;
                allMail[i].has_read = 1;
                break;
            }
        }

        deleteOrReadSort();
    }

    //已点已读后， 接受服务端的返回信息 
    public static void readMail(long mailID, int leftTimes)
    {

        int length = allMail.Count;
        // Runs backwards so that RemoveAt does not skip entries. Every mail with this ID is
        // updated and is dropped when leftTimes is 0.
        for (var i = length - 1; i >= 0; i--)
        {
            if (allMail[i].mail_id == mailID)
            {
                allMail[i].has_read = 1;
                allMail[i].left_minute = leftTimes;
                if (leftTimes == 0) 
                {
                    allMail.RemoveAt(i);
                }
            }
        }

        deleteOrReadSort();
    }

    //全部提取
    public static void extractAllMail()
    {
        // Every mail with an attachment loses it and becomes read; the other mails keep their read
        // state.
        int length = allMail.Count;
        for (var i = 0; i < length; i++)
        {
            if (allMail[i].has_attach == 1)
            {
                allMail[i].has_attach = 0;
                allMail[i].has_read = 1;
            }
        }

        deleteOrReadSort();
    }

    //删除某一个邮件
    public static void delteOneMail(long mailID)
    {
        int length = allMail.Count;
        // Searches from the end and stops at the first hit, so at most one entry is removed.
        for (var i = length - 1; i >= 0; i--)
        {
            if (allMail[i].mail_id == mailID)
            {
                allMail.Remove(allMail[i]);
                break;
            }
        }

        deleteOrReadSort();
    }

    //删除已经读过了的邮件
    public static void deleteReadMail() 
    {
        int length = allMail.Count;
        for (var i = length - 1; i >= 0; i--)
        {
            if (allMail[i].has_read == 1)
            {
                allMail.Remove(allMail[i]);
            }
        }

        deleteOrReadSort();
    }

    //删除全部的邮件
    public static void deleteAllMail()
    {
        // Empties all three lists without regrouping them.
        haveRead.Clear();
        noRead.Clear();
        allMail.Clear();
    }

    //删除邮件或读取邮件之后的处理
    public static void deleteOrReadSort()
    {
        // Sorts allMail with defaultSort, splits it on has_read, then replaces allMail with a new
        // list of the unread mails followed by the read ones. Unlike arrSortAll, the read group is
        // not re-sorted with defaultSortHaveRead. Any reference to the old allMail list ends up
        // empty, because that list is cleared before the swap.
        haveRead.Clear();
        noRead.Clear();
        int length = allMail.Count;
        defaultSort defSort = new defaultSort();
        allMail.Sort(defSort);
        for (var i = 0; i < length; i++)
        {
            if (allMail[i].has_read == 1)
            {
                haveRead.Add(allMail[i]);
            }
            else
            {
                noRead.Add(allMail[i]);
            }

        }
        List<ProtoMailInfo> allTemp = new List<ProtoMailInfo>();
        allTemp.AddRange(noRead);
        allTemp.AddRange(haveRead);
        allMail.Clear();
        allMail = allTemp;
        allTemp = null;
    }
}
