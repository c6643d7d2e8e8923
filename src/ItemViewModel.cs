/*
 * Holds three display strings for one list entry and raises PropertyChanged with the property's
 * name whenever a setter receives a different value, so bound controls refresh.
 */
using System;
using System.ComponentModel;

namespace FrenchHelper
{
    public class ItemViewModel : INotifyPropertyChanged
    {
        private string _lineOne;
        private string _lineTwo;
        private string _lineThree;
        
        public string LineOne
        {
            get
            {
                return _lineOne;
            }
            set
            {
                // Equal strings are compared by content and ignored, so assigning the same text
                // twice raises no event; the other two setters follow the same rule.
                if (value != _lineOne)
                {
                    _lineOne = value;
                    NotifyPropertyChanged("LineOne");
                }
            }
        }

        public string LineTwo
        {
            get
            {
                return _lineTwo;
            }
            set
            {
                if (value != _lineTwo)
                {
                    _lineTwo = value;
                    NotifyPropertyChanged("LineTwo");
                }
            }
        }

        public string LineThree
        {
            get
            {
                return _lineThree;
            }
            set
            {
                if (value != _lineThree)
                {
                    _lineThree = value;
                    NotifyPropertyChanged("LineThree");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String propertyName)
        {
            // The delegate is copied to a local first so an unsubscription between the null check
            // and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
