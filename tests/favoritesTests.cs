using System;
using System.IO;
using System.Xml.Serialization;
using Xunit;
namespace LANTELIN.business.Tests
{
    public class iconFavorite : favorites
    {
        [XmlAttribute()]
        public string icon;
    }

    public class favoritesTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose()
        {
            if (Directory.Exists(this.folder))
            {
                Directory.Delete(this.folder, true);
            }
        }

        private T read<T>(string title)
        {
            using (StreamReader reader = new StreamReader(Path.Combine(this.folder, title + ".xml")))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        [Fact]
        public void serialize_saves_each_favorite_inside_a_new_folder()
        {
            favorites home = new favorites { title = "Home", adress = "http://example.org/", description = "start", category = "web" };
            Assert.True(home.serialize(this.folder));
            Assert.True(new favorites { title = "News" }.serialize(this.folder));
            Assert.Equal(2, Directory.GetFiles(this.folder).Length);
            favorites back = this.read<favorites>("Home");
            Assert.Equal(new[] { "Home", "http://example.org/", "start", "web" }, new[] { back.title, back.adress, back.description, back.category });
            Assert.Equal("News", this.read<favorites>("News").title);
        }

        [Fact]
        public void serialize_refuses_a_taken_file_name_and_leaves_the_file()
        {
            string longTitle = new string('a', 120);
            Assert.True(new favorites { title = "Home", adress = "first" }.serialize(this.folder));
            Assert.False(new favorites { title = "Home", adress = "second" }.serialize(this.folder));
            Assert.Equal("first", this.read<favorites>("Home").adress);
            Assert.True(new favorites { title = longTitle + "b" }.serialize(this.folder));
            Assert.Equal(longTitle + "b", this.read<favorites>(longTitle).title);
            Assert.False(new favorites { title = longTitle + "c" }.serialize(this.folder));
            Assert.False(new favorites { title = "../News" }.serialize(Path.Combine(this.folder, "news")));
        }

        [Fact]
        public void serialize_saves_a_derived_class_with_its_own_members()
        {
            Assert.True(new iconFavorite { title = "Home", icon = "home.png" }.serialize(this.folder));
            Assert.Equal("home.png", this.read<iconFavorite>("Home").icon);
        }
    }
}
