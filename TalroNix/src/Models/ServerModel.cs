/*
 * Describes one server entry: name, URL, color, text zoom, microphone volume and last view date,
 * plus the backup counterparts UrlBk and ColorServerBk and the RunOnBK flag. Only IsSelected
 * raises PropertyChanged. Bindings therefore see selection changes but not edits to any other
 * property.
 */
using SQLite;
using System;

namespace TalroNix.Models
{
    public class ServerModel : System.ComponentModel.INotifyPropertyChanged
    {
        private bool _isSelected;
        public int Id { get; set; }
        public string? Name { get; set; }
        public string? Url { get; set; }
        public double ZoomText { get; set; }
        public float MicVolume { get; set; }
        public string? ColorServer { get; set; }
        public DateTime ViewDate { get; set; }
        public string? UrlBk { get; set; }
        public string? ColorServerBk { get; set; }
        public bool RunOnBK { get; set; }// accept using backup system

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Skipping equal values avoids needless notifications. For example, the
                // constructor sets false onto a field that is already false, so it raises nothing.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
            }
        }
        public ServerModel()
        {
            IsSelected = false;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
