/*
 * Describes a newspaper title: its id and name, abstract, publisher, organizers and areas, three
 * image references, the id and input time of its latest page, and a recommendation grade. A paper
 * is filled either through the thirteen-argument constructor or the setters. No property
 * validates, trims or derives anything, so each getter returns exactly what was last stored. The
 * class is marked Serializable, and its fields are strings, a DateTime and an int.
 */
using System;

namespace TorleVex.Model
{
    /// <summary>
    /// 报纸信息(详细)
    /// </summary>
    [Serializable]
    public class newspaper
    {
        private string _newsPaperID;
        private string _newspaperName;
        private string _abstract;
        private string _publisher;

        /// <summary>
        /// The latest page id and its input time are separate fields. Nothing keeps them
        /// consistent, so updating one does not change the other.
        /// </summary>
        private string _lastPageId;
        private DateTime _lastPageInputTime;
        private string _bigPicture;
        private string _smallPicture;
        private string _organizers;
        private string _areas;
        private string _headPicture;
        /// <summary>
        /// Any int is accepted, including zero and negatives, because neither the setter nor the
        /// constructor checks a range.
        /// </summary>
        private int _grade;//推荐级别

        /// <summary>
        /// The empty constructor lets a paper be filled through its setters or built by a
        /// serializer. Every string field starts null, Grade 0 and LastPageInputTime DateTime.MinValue.
        /// </summary>
        public newspaper()
        { }

        /// <summary>
        /// Copies the arguments into the fields in order, without null checks. The parameter
        /// aabstract becomes Abstract.
        /// </summary>
        public newspaper(string newsPaperID, string newspaperName, string aabstract, string publisher, string language, string lastPageId, DateTime lastPageInputTime, string bigPicture, string smallPicture, string organizers, string areas, string headPicture, int grade)
        {
            this._newsPaperID = newsPaperID;
            this._newspaperName = newspaperName;
            this._abstract = aabstract;
            this._publisher = publisher;
            this._lastPageId = lastPageId;
            // A DateTime passed here is stored as given, including DateTime.MinValue or a value of
            // any Kind.
            this._lastPageInputTime = lastPageInputTime;
            this._bigPicture = bigPicture;
            this._smallPicture = smallPicture;
            this._organizers = organizers;
            this._areas = areas;
            this._headPicture = headPicture;
            this._grade = grade;
        }

        /// <summary>
        /// 报纸ID
        /// </summary>
        public string NewsPaperID
        {
            get { return _newsPaperID; }
            set { _newsPaperID = value; }
        }

        /// <summary>
        /// 报纸名称
        /// </summary>
        public string NewspaperName
        {
            get { return _newspaperName; }
            set { _newspaperName = value; }
        }

        /// <summary>
        /// 摘要
        /// </summary>
        public string Abstract
        {
            get { return _abstract; }
            set { _abstract = value; }
        }

        /// <summary>
        /// 发行单位
        /// </summary>
        public string Publisher
        {
            get { return _publisher; }
            set { _publisher = value; }
        }

        /// <summary>
        /// 手机报ID
        /// </summary>
        public string LastPageId
        {
            get { return _lastPageId; }
            set { _lastPageId = value; }
        }
        /// <summary>
        /// 最新录入日期
        /// </summary>
        public DateTime LastPageInputTime
        {
            get { return _lastPageInputTime; }
            set { _lastPageInputTime = value; }
        }
        /// <summary>
        /// 大图
        /// </summary>
        public string BigPicture
        {
            get { return _bigPicture; }
            set { _bigPicture = value; }
        }
        /// <summary>
        /// 小图
        /// </summary>
        public string SmallPicture
        {
            get { return _smallPicture; }
            set { _smallPicture = value; }
        }
        /// <summary>
        /// 主办单位
        /// </summary>
        public string Organizers
        {
            get { return _organizers; }
            set { _organizers = value; }
        }
        /// <summary>
        /// 发行地区
        /// </summary>
        public string Areas
        {
            get { return _areas; }
            set { _areas = value; }
        }

        /// <summary>
        /// A third image reference kept apart from BigPicture and SmallPicture, with no link
        /// between the three.
        /// </summary>
        public string HeadPicture
        {
            get { return _headPicture; }
            set { _headPicture = value; }
        }
        /// <summary>
        /// 推荐级别
        /// </summary>
        public int Grade
        {
            // Returns whatever was stored; the default is 0 when the empty constructor is used.
            get { return _grade; }
            set { _grade = value; }
        }
    }
}
