/*
 * Owns the list of items shown on the main page and a flag recording whether that list has been
 * filled. The collection is created empty in the constructor and only LoadData adds to it; because
 * ObservableCollection raises change notifications, bound lists update as items arrive. Property
 * setters raise PropertyChanged only when the value actually changes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace FrenchHelper
{
    public class MainViewModel : INotifyPropertyChanged
    {
        public MainViewModel()
        {
            // Items is set once here and its setter is private, so bindings always see the same
            // collection instance and only its contents change.
            this.Items = new ObservableCollection<ItemViewModel>();
        }

        /// <summary>
        /// 集合 ItemViewModel 对象
        /// </summary>
        public ObservableCollection<ItemViewModel> Items { get; private set; }

        private string _sampleProperty = "Sample Runtime Property Value";
        /// <summary>
        /// 运行时的示例 ViewModel 属性。
        /// </summary>
        public string SampleProperty
        {
            get
            {
                return _sampleProperty;
            }
            set
            {
                if (value != _sampleProperty)
                {
                    _sampleProperty = value;
                    NotifyPropertyChanged("SampleProperty");
                }
            }
        }

        public bool IsDataLoaded
        {
            get;
            // Set only by LoadData and never reset, so once true it stays true for the life of the
            // instance.
            private set;
        }

        /// <summary>
        /// 创建和添加几个 ItemViewModel 对象到 Items 集合。
        /// </summary>
        public void LoadData()
        {
            // LoadData does not test IsDataLoaded itself, so callers check the flag first; a
            // second call would append these two items again, giving four.
            Items.Add(new ItemViewModel() { LineOne = "1", LineTwo = "你好", LineThree = "Bonjour" });
            Items.Add(new ItemViewModel() { LineOne = "2", LineTwo = "晚安", LineThree = "Bonsoir" });

            // 标记数据已加载，使其只加载一次。
            IsDataLoaded = true;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }

        }

        #endregion
    }
}
