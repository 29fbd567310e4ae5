// Stand-in for the PDF engine's page adapter (Com.Pelteno.Pdf): hands the reader view a page view for
// a 0-based page and tells its listener of each page that it loads. Page sizes are kept until
// ClearPageSizes. Divide is kept as set.
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Com.Pelteno.Pdf
{
    public class PeltenoPDFPageAdapter : BaseAdapter
    {
        private readonly Context _context;
        private readonly PeltenoPDFCore _core;
        private readonly ReaderAdapterListener _listener;
        private readonly Dictionary<int, RectF> _pageSizes = new Dictionary<int, RectF>();

        public PeltenoPDFPageAdapter(Context context, PeltenoPDFCore core, ReaderAdapterListener listener)
        {
            _context = context;
            _core = core;
            _listener = listener;
        }

        public bool Divide { get; set; }

        public override int Count => _core.CountPages();

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (!_pageSizes.TryGetValue(position, out var bounds))
            {
                _pageSizes[position] = bounds = _core.PageBounds(position);
            }
            var view = new PeltenoPDFPageView(_context, _core, position, bounds);
            _listener?.OnLoadPage(view, position);
            return view;
        }

        public void ClearPageSizes()
        {
            _pageSizes.Clear();
        }
    }
}
