/*
 * A plain data record for one list entry, with no logic or change notification.
 */
using System;

namespace iOS_ListView_Problem
{
    public class ListClass
    {
        public int Id { get; set; }
        public DateTime Header { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Text { get; set; }
    }
}
