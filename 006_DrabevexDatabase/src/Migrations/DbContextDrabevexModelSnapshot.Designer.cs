using Drabevex.Database.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System;

#nullable disable

namespace Drabevex.Database.Migrations
{
    [DbContext(typeof(DbContextDrabevex))]
    partial class DbContextDrabevexModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder.HasAnnotation("ProductVersion", "10.0.15");

            modelBuilder.Entity("Drabevex.Database.Entities.AppSettingEntity", b =>
                {
                    b.Property<string>("Key")
                        .HasColumnType("TEXT");

                    b.Property<string>("ObjectType")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Value")
                        .HasColumnType("TEXT");

                    b.HasKey("Key");

                    b.ToTable("AppSettings", (string)null);
                });

            modelBuilder.Entity("Drabevex.Database.Entities.BoxEntity", b =>
                {
                    b.Property<string>("HostName")
                        .HasColumnType("TEXT")
                        .HasColumnOrder(1);

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT")
                        .HasColumnOrder(2);

                    b.Property<string>("DrabevexId")
                        .HasColumnType("TEXT")
                        .HasColumnOrder(0);

                    b.Property<DateTimeOffset?>("AccessValidityIntervalEndAt")
                        .HasColumnType("TEXT");

                    b.Property<DateTimeOffset?>("AccessValidityIntervalStartAt")
                        .HasColumnType("TEXT");

                    b.Property<int>("BoxType")
                        .HasColumnType("INTEGER");

                    b.Property<long>("Bytes")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Description")
                        .HasColumnType("TEXT")
                        .HasColumnOrder(4);

                    b.Property<DateTime?>("ExpiresAt")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LastContentChangedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnOrder(3);

                    b.Property<string>("OriginalName")
                        .HasColumnType("TEXT");

                    b.Property<string>("RootFolderId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<bool>("SelectedForSync")
                        .HasColumnType("INTEGER");

                    b.HasKey("HostName", "UserId", "DrabevexId");

                    b.ToTable("Boxes", (string)null);
                });

            modelBuilder.Entity("Drabevex.Database.Entities.FileEntity", b =>
                {
                    b.Property<string>("HostName")
                        .HasColumnType("TEXT")
                        .HasColumnOrder(1);

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT")
                        .HasColumnOrder(2);

                    b.Property<string>("DrabevexId")
                        .HasColumnType("TEXT")
                        .HasColumnOrder(0);

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("Description")
                        .HasColumnType("TEXT")
                        .HasColumnOrder(4);

                    b.Property<DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnOrder(3);

                    b.Property<string>("ParentFolderId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<long>("Size")
                        .HasColumnType("INTEGER");

                    b.HasKey("HostName", "UserId", "DrabevexId");

                    b.HasIndex("HostName", "UserId", "ParentFolderId");

                    b.ToTable("Files", (string)null);
                });

            modelBuilder.Entity("Drabevex.Database.Entities.FolderEntity", b =>
                {
                    b.Property<string>("HostName")
                        .HasColumnType("TEXT")
                        .HasColumnOrder(1);

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT")
                        .HasColumnOrder(2);

                    b.Property<string>("DrabevexId")
                        .HasColumnType("TEXT")
                        .HasColumnOrder(0);

                    b.Property<DateTime>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("Description")
                        .HasColumnType("TEXT")
                        .HasColumnOrder(4);

                    b.Property<string>("DrabevexBoxId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("ModifiedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT")
                        .HasColumnOrder(3);

                    b.Property<string>("ParentFolderId")
                        .HasColumnType("TEXT");

                    b.HasKey("HostName", "UserId", "DrabevexId");

                    b.HasIndex("HostName", "UserId", "DrabevexBoxId");

                    b.ToTable("Folders", (string)null);
                });

            modelBuilder.Entity("Drabevex.Database.Entities.ItemSyncStateEntity", b =>
                {
                    b.Property<string>("RelativePath")
                        .HasColumnType("TEXT");

                    b.Property<int>("SyncState")
                        .HasColumnType("INTEGER");

                    b.HasKey("RelativePath");

                    b.ToTable("ItemSyncStates", (string)null);
                });

            modelBuilder.Entity("Drabevex.Database.Entities.PlaceholderEntity", b =>
                {
                    b.Property<string>("Identifier")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("CreatedAt")
                        .HasColumnType("TEXT");

                    b.Property<long>("FileSize")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("LastContentChangedAt")
                        .HasColumnType("TEXT");

                    b.Property<bool>("NeedsSync")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ParentId")
                        .HasColumnType("TEXT");

                    b.Property<int>("PlaceholderTargetType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("RelativePathToTarget")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Identifier");

                    b.HasIndex("RelativePathToTarget")
                        .IsUnique();

                    b.ToTable("Placeholders", (string)null);
                });

            modelBuilder.Entity("Drabevex.Database.Entities.PlaceholderFileEntity", b =>
                {
                    b.Property<string>("Identifier")
                        .HasColumnType("TEXT");

                    b.Property<string>("FileHash")
                        .HasColumnType("TEXT");

                    b.HasKey("Identifier");

                    b.ToTable("PlaceholderFiles", (string)null);
                });

            modelBuilder.Entity("Drabevex.Database.Entities.UserEntity", b =>
                {
                    b.Property<string>("HostName")
                        .HasColumnType("TEXT")
                        .HasColumnOrder(0);

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT")
                        .HasColumnOrder(1);

                    b.Property<string>("SsoUrl")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("SsoUrlLogout")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("UserNickName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("HostName", "UserId");

                    b.ToTable("Users", (string)null);
                });

            modelBuilder.Entity("Drabevex.Database.Entities.FileEntity", b =>
                {
                    b.HasOne("Drabevex.Database.Entities.FolderEntity", "ParentFolder")
                        .WithMany()
                        .HasForeignKey("HostName", "UserId", "ParentFolderId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ParentFolder");
                });

            modelBuilder.Entity("Drabevex.Database.Entities.FolderEntity", b =>
                {
                    b.HasOne("Drabevex.Database.Entities.BoxEntity", "Box")
                        .WithMany()
                        .HasForeignKey("HostName", "UserId", "DrabevexBoxId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Box");
                });

            modelBuilder.Entity("Drabevex.Database.Entities.PlaceholderFileEntity", b =>
                {
                    b.HasOne("Drabevex.Database.Entities.PlaceholderEntity", "Placeholder")
                        .WithMany()
                        .HasForeignKey("Identifier")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Placeholder");
                });
#pragma warning restore 612, 618
        }
    }
}
