/*
 * Tests the entity base classes through small subclasses: Holder reaches the protected property
 * forms, NamedPixels is a string-keyed dictionary of pixels, and Command is a bare command. The
 * tests check which events a load fires compared with a set. They check that a set moves the
 * parent link so only the new child's edits bubble up, and that RaiseChangeEvents mutes a
 * collection. They also check that removal leaves later keys on their items and detaches the
 * removed item, and that CanExecuteChanged reaches its handlers.
 */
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
            /// <summary>
            /// The one static descriptor is used by GetProperty, SetProperty and LoadProperty
            /// below, so all three address the same stored value.
            /// </summary>
            public static readonly EntityProperty<Pixel> PixelProperty = RegisterProperty(new EntityProperty<Pixel>("Pixel"));

            public Pixel Pixel
            {
                get { return GetProperty(PixelProperty); }
                set { SetProperty(PixelProperty, value); }
            }

            public void Load(Pixel pixel)
            {
                // As the first test checks, this stores the pixel without raising PropertyChanged
                // or EntityPropertyChanged.
                LoadProperty(PixelProperty, pixel);
            }
        }

        private class Command : CommandObject<Command>
        {
        }

        private class NamedPixels : EntityDictionary<NamedPixels, Pixel, string>
        {
        }

        /// <summary>
        /// Builds pixels at (0,0), (1,0) and (2,0) with values 0, 1 and 2. Each is added to pixels
        /// and, when named is given, to named under "p0", "p1" and "p2". The row is returned so
        /// tests can compare by reference.
        /// </summary>
        private static Pixel[] AddRow(PixelCollection pixels, NamedPixels named)
        {
            var row = new Pixel[3];
            for (byte x = 0; x < 3; x++)
            {
                row[x] = new Pixel(new PixelCoordinates(x, 0), x);
                pixels.Add(row[x]);
                // The null-conditional call lets a test pass null and skip the dictionary.
                named?.Add("p" + x, row[x]);
            }
            return row;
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
            // The order is part of the check: EntityPropertyChanged comes before PropertyChanged,
            // and the name given is the property's, "Pixel".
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
            // The handler is attached after both assignments, so only the two Value edits below
            // can reach it.
            holder.EntityChildPropertyChanged += (sender, e) => heard.Add(e.EntityObject);

            oldPixel.Value = 3;
            newPixel.Value = 4;

            // Only newPixel is heard, so the set detached oldPixel from the holder.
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
            // The counter is reset after the toggle, so any event raised by changing
            // RaiseChangeEvents itself isn't counted.
            events = 0;
            pixels.Add(new Pixel(new PixelCoordinates(0, 0), 1));
            Assert.Equal(0, events);

            pixels.RaiseChangeEvents = true;
            events = 0;
            pixels.Add(new Pixel(new PixelCoordinates(1, 0), 1));
            // There are two events: one CollectionChanged and one PropertyChanged, which the
            // RemoveAt test shows is for "Count".
            Assert.Equal(2, events);
        }

        [Fact]
        public void RemovingAnItemKeepsTheLaterKeysOnTheirItems()
        {
            var pixels = new PixelCollection();
            var named = new NamedPixels();
            var row = AddRow(pixels, named);

            pixels.Remove(row[0]);
            named.Remove("p0");

            // Removing the first pixel must not shift lookups: (2,0) still finds row[2], and "p2"
            // still finds the same pixel.
            Assert.Same(row[2], pixels[new PixelCoordinates(2, 0)]);
            Assert.Same(row[2], named["p2"]);
        }

        [Fact]
        public void RemoveAtTellsTheViewAndLetsTheItemGo()
        {
            var pixels = new PixelCollection();
            var row = AddRow(pixels, null);
            var heard = new List<string>();
            pixels.PropertyChanged += (sender, e) => heard.Add(e.PropertyName);
            pixels.CollectionChanged += (sender, e) => heard.Add(e.Action.ToString());
            pixels.EntityChildPropertyChanged += (sender, e) => heard.Add("Child");

            pixels.RemoveAt(0);
            // This edit comes after the removal, so a "Child" entry would mean the removed pixel
            // was still attached.
            row[0].Value = 5;

            // PropertyChanged for Count arrives before the Remove collection change, and no child
            // change is heard.
            Assert.Equal(new[] { "Count", "Remove" }, heard);
            Assert.Same(row[2], pixels[new PixelCoordinates(2, 0)]);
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
