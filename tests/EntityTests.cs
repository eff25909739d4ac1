using System.Collections.Generic;
using Fg2FontEdit.Infrastructure.Commands;
using Fg2FontEdit.Infrastructure.Entity;
using Fg2FontEdit.Model;
using Xunit;

namespace Fg2FontEdit.Tests
{
    public class EntityTests
    {
        /// <summary>
        /// An entity holding one pixel, to reach the protected Set and Load forms.
        /// </summary>
        private class Holder : EntityObject<Holder>
        {
            public static readonly EntityProperty<Pixel> PixelProperty = RegisterProperty(new EntityProperty<Pixel>("Pixel"));

            public Pixel Pixel
            {
                get { return GetProperty(PixelProperty); }
                set { SetProperty(PixelProperty, value); }
            }

            public void Load(Pixel pixel)
            {
                LoadProperty(PixelProperty, pixel);
            }
        }

        private class Command : CommandObject<Command>
        {
        }

        [Fact]
        public void LoadPropertyRaisesNothingAndSetPropertyRaisesAll()
        {
            var holder = new Holder();
            var heard = new List<string>();
            holder.PropertyChanged += (sender, e) => heard.Add("PropertyChanged " + e.PropertyName);
            holder.EntityPropertyChanged += (sender, e) => heard.Add("EntityPropertyChanged");

            holder.Load(new Pixel(new PixelCoordinates(0, 0), 1));
            Assert.Empty(heard);

            holder.Pixel = new Pixel(new PixelCoordinates(0, 0), 2);
            Assert.Equal(new[] { "EntityPropertyChanged", "PropertyChanged Pixel" }, heard);
        }

        [Fact]
        public void SetPropertyMovesTheParentLinkToTheNewValue()
        {
            var holder = new Holder();
            var oldPixel = new Pixel(new PixelCoordinates(0, 0), 1);
            var newPixel = new Pixel(new PixelCoordinates(0, 0), 2);
            holder.Load(oldPixel);
            holder.Pixel = newPixel;
            var heard = new List<object>();
            holder.EntityChildPropertyChanged += (sender, e) => heard.Add(e.EntityObject);

            oldPixel.Value = 3;
            newPixel.Value = 4;

            Assert.Equal(new object[] { newPixel }, heard);
        }

        [Fact]
        public void RaiseChangeEventsFalseSilencesACollection()
        {
            var pixels = new PixelCollection();
            int events = 0;
            pixels.CollectionChanged += (sender, e) => events++;
            pixels.PropertyChanged += (sender, e) => events++;

            pixels.RaiseChangeEvents = false;
            events = 0;
            pixels.Add(new Pixel(new PixelCoordinates(0, 0), 1));
            Assert.Equal(0, events);

            pixels.RaiseChangeEvents = true;
            events = 0;
            pixels.Add(new Pixel(new PixelCoordinates(1, 0), 1));
            Assert.Equal(2, events);
        }

        [Fact]
        public void RaiseCanExecuteChangedTellsTheView()
        {
            var command = new Command();
            int asked = 0;
            command.CanExecuteChanged += (sender, e) => asked++;

            command.RaiseCanExecuteChanged();

            Assert.Equal(1, asked);
        }
    }
}
