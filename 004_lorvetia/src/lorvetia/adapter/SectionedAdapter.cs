/*
 * Joins several child adapters into one list, giving each section a header row followed by its
 * child's rows. Count, GetItemViewType and GetView all walk Sections in order, subtracting each
 * section's size (header included) to map a flat position to a header or a child position. View
 * type 0 is reserved for headers, and each child's types are shifted past those of earlier
 * sections.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace lorvetia.adapter
{
    public class SectionedAdapter : BaseAdapter<Section>
    {

        private const int TYPE_SECTION_HEADER = 0;

        private Context context;

        private LayoutInflater inflater;

        public SectionedAdapter(Context context)
        {
            this.context = context;

            inflater = LayoutInflater.From(context);

            this.Sections = new List<Section>();
        }

        public List<Section> Sections { get; set; }

        public override int Count
        {

            get
            {

                int total = 0;

                foreach (var section in this.Sections)
                {

                    // With sections of 2 and 3 rows, the total is (2+1)+(3+1) = 7.
                    total += section.Adapter.Count + 1;
                }


                return total;
            }
        }

        public override int ViewTypeCount
        {

            get
            {

                // Starts at 1 for the header type; two sections whose adapters each report one
                // type give 3.
                int total = 1;

                foreach (var section in this.Sections)
                    total += section.Adapter.ViewTypeCount;

                return total;
            }
        }

        
        /// <summary>
        /// Indexes Sections directly, not the flat row positions used by GetView.
        /// </summary>
        public override Section this[int position]
        {

            get
            {

                return this.Sections[position];
            }
        }

        /// <summary>
        /// Returns false so the list asks IsEnabled for each row.
        /// </summary>
        public override bool AreAllItemsEnabled()
        {

            return false;
        }

        public override int GetItemViewType(int position)
        {

            int typeOffset = TYPE_SECTION_HEADER + 1;

            foreach (var section in this.Sections)
            {

                if (position == 0)
                {

                    return TYPE_SECTION_HEADER;
                }

                int size = section.Adapter.Count + 1;

                if (position < size)
                {

                    // For sections of 2 and 3 rows, each with one view type, positions 1–2 get
                    // type 1, position 3 is a header (type 0), and positions 4–6 get type 2.
                    return typeOffset + section.Adapter.GetItemViewType(position - 1);
                }


                position -= size;
                typeOffset += section.Adapter.ViewTypeCount;
            }

            // A position beyond the last section's rows yields -1.
            return -1;
        }

        public override long GetItemId(int position)
        {

            return position;
        }

        public void AddSection(string caption, BaseAdapter adapter)
        {

            this.Sections.Add(new Section()
            {
                Caption = caption,
                Adapter = adapter
            });
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            int sectionIndex = 0;

            foreach (var section in this.Sections)
            {

                if (position == 0)
                {

                    // A recycled view is used as the header only if it is a TextView; otherwise
                    // the header layout is inflated without a parent.
                    var header = convertView as TextView;

                    if (header == null)
                    {

                        header = inflater.Inflate(Resource.Layout.header, null) as TextView;
                    }

                    header.Text = section.Caption;

                    return header;
                }

                int size = section.Adapter.Count + 1;

                if (position < size)
                {

                    // The child gets its own zero-based position, one less than the offset here,
                    // to skip the header.
                    return section.Adapter.GetView(position - 1, convertView, parent);
                }

                position -= size;

                sectionIndex++;
            }

            // Positions past the end return null.
            return null;
        }

    }
}
